using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Protocolo;
using Xunit;

namespace Coletor.Tests
{
    /// <summary>
    /// How the client reads replies and writes entries, with no stand-in server.
    /// </summary>
    public class RespostasTests
    {
        [Fact]
        public void RespostaBasicaLeSucessoFalhaERespostaVazia()
        {
            RespostaBasica resposta = new RespostaBasica();
            resposta.traduzir("OK");
            Assert.True(resposta.Sucesso);

            resposta.traduzir("ERRO|Produto não encontrado");
            Assert.False(resposta.Sucesso);
            Assert.Equal("Produto não encontrado", resposta.MensagemErro);

            // An empty reply is not read as a failure: traduzir throws a plain Exception with this
            // message.
            Assert.Equal("Resposta inválida", Assert.Throws<Exception>(() => resposta.traduzir("")).Message);
        }

        [Fact]
        public void ConsultaProdutoLeCamposOpcionaisSoQuandoVem()
        {
            RespostaConsultaProduto curta = new RespostaConsultaProduto();
            // With five fields after OK, Codigo stays null and ControlaValidade false; the two
            // trailing fields are read only when they are present.
            curta.traduzir("OK|ARROZ|N|0|N|UN");
            Assert.Equal("ARROZ", curta.Descricao);
            Assert.Null(curta.Codigo);
            Assert.False(curta.ControlaValidade);

            RespostaConsultaProduto completa = new RespostaConsultaProduto();
            // The quantity is formatted with the run's culture, so this test expects that field to
            // be parsed with the same culture, unlike the prices below.
            completa.traduzir("OK|QUEIJO|S|" + 1.25.ToString() + "|S|KG|2001|S");
            Assert.True(completa.Balanca);
            Assert.Equal(1.25, completa.Quantidade);
            Assert.Equal("2001", completa.Codigo);
            Assert.True(completa.ControlaValidade);

            // A failure reply clears Sucesso but keeps Codigo from the earlier success, so callers
            // must check Sucesso before using the other fields.
            completa.traduzir("ERRO|Produto não encontrado");
            Assert.False(completa.Sucesso);
            Assert.Equal("2001", completa.Codigo);
        }

        [Fact]
        public void ListagemSemItensFicaNula()
        {
            RespostaListagemLojas resposta = new RespostaListagemLojas();
            // A bare OK leaves Lojas null, not empty, so callers test for null before they use the
            // list.
            resposta.traduzir("OK");
            Assert.True(resposta.Sucesso);
            Assert.Null(resposta.Lojas);

            resposta.traduzir("OK|000001 - LOJA CENTRO|000002 - LOJA BAIRRO");
            Assert.Equal(new[] { "000001 - LOJA CENTRO", "000002 - LOJA BAIRRO" }, resposta.Lojas);
        }

        [Fact]
        public void PrecosSaoLidosComPontoEmQualquerCultura()
        {
            // pt-BR uses a comma as its decimal separator, so reading 12.50 as 12.5 shows that
            // prices are parsed without regard to the thread culture; the finally block restores
            // the culture for whatever runs next on this thread.
            CultureInfo anterior = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                RespostaConsultaPrecoProduto resposta = new RespostaConsultaPrecoProduto();
                // After the description come three prices, then three S/N offer flags in the same
                // order, so here only the second price is on offer.
                resposta.traduzir("OK|ARROZ|12.50|11.90|10|N|S|N");
                Assert.Equal(12.5, resposta.Preco1);
                Assert.Equal(10, resposta.Preco3);
                Assert.True(resposta.Oferta2);
                Assert.False(resposta.Oferta1);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = anterior;
            }
        }

        [Fact]
        public void ConfiguracaoDePrecoComFalhaTrazAMensagem()
        {
            RespostaConfiguracoesPreco resposta = new RespostaConfiguracoesPreco();
            resposta.traduzir("ERRO|Preços não configurados");
            Assert.False(resposta.Sucesso);
            Assert.Equal("Preços não configurados", resposta.MensagemErro);
        }

        /// <summary>
        /// A reply longer than one read, which arrives in two pieces, is read whole, and the next
        /// request gets its own reply.
        /// </summary>
        [Fact]
        public void RespostaLongaEmPedacosELidaInteira()
        {
            TcpListener ouvinte = new TcpListener(IPAddress.Loopback, 0);
            ouvinte.Start();
            // Forty thousand characters make the reply span many socket reads.
            string versao = new string('9', 40000);
            // The thread accepts a single connection, so the second ECO can be answered only if
            // the client sends it over the same connection.
            new Thread(() =>
            {
                using (TcpClient cliente = ouvinte.AcceptTcpClient())
                {
                    NetworkStream fluxo = cliente.GetStream();
                    StreamReader leitor = new StreamReader(fluxo);
                    leitor.ReadLine();
                    byte[] longa = Encoding.UTF8.GetBytes("OK|" + versao + "\r\n");
                    // The first 10 bytes arrive, then a pause, then the rest, so the client must
                    // keep reading up to CRLF instead of taking the first chunk as the whole
                    // reply.
                    fluxo.Write(longa, 0, 10);
                    Thread.Sleep(200);
                    fluxo.Write(longa, 10, longa.Length - 10);
                    leitor.ReadLine();
                    byte[] curta = Encoding.UTF8.GetBytes("OK|2.0\r\n");
                    fluxo.Write(curta, 0, curta.Length);
                }
            }) { IsBackground = true }.Start();
            try
            {
                ProtocoloHelper.definirConfiguracao(new Configuracao("127.0.0.1", ((IPEndPoint)ouvinte.LocalEndpoint).Port));
                Assert.Equal(versao, ProtocoloHelper.ECO().Versao);
                Assert.Equal("2.0", ProtocoloHelper.ECO().Versao);
            }
            finally
            {
                // Stopping the listener in finally frees the port even when an assertion fails.
                ouvinte.Stop();
            }
        }

        [Fact]
        public void DigitacoesViramCodigoQuantidadeSeparadosPorPontoEVirgula()
        {
            Tipos.Digitacoes digitacoes = new Tipos.Digitacoes();
            // An empty list gives the empty string; otherwise entries are code:quantity joined by
            // semicolons, with the quantity in the current culture's format.
            Assert.Equal("", digitacoes.ToString());

            digitacoes.Add(new Tipos.Digitacao("1001", 2));
            digitacoes.Add(new Tipos.Digitacao("1003", 1.5));
            Assert.Equal("1001:2;1003:" + 1.5.ToString(), digitacoes.ToString());
        }

        [Fact]
        public void ValidacaoDaTransferenciaListaOsProdutosNaoConferidos()
        {
            RespostaValidacaoDigitacaoConferenciaTransferencia resposta = new RespostaValidacaoDigitacaoConferenciaTransferencia();
            // Each field after ERRO is one product written as code;description, and a bare OK
            // leaves Produtos empty rather than null, unlike the store listing.
            resposta.traduzir("ERRO|1001;ARROZ|1003;OLEO");
            Assert.False(resposta.Sucesso);
            Assert.Equal(2, resposta.Produtos.Count);
            Assert.Equal("1003", resposta.Produtos[1].getCodigo());
            Assert.Equal("OLEO", resposta.Produtos[1].getDescricao());

            resposta.traduzir("OK");
            Assert.Empty(resposta.Produtos);
        }
    }
}
