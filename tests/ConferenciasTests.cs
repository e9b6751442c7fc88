using System.Linq;
using Protocolo;
using Xunit;

namespace Coletor.Tests
{
    /// <summary>
    /// The inventory and check jobs of shared/jobs.md, through the ProtocoloHelper calls their
    /// screens make, against the stand-in server.
    /// </summary>
    public class ConferenciasTests : ComServidor
    {
        [Fact]
        public void Job04_ConfiguracaoDoInventarioVemDoServidor()
        {
            // The listing keeps the server's order, so the expected array is compared position by
            // position.
            Assert.Equal(new[] { "INV001", "INV002" }, ProtocoloHelper.listarInventarios().Inventarios);

            RespostaConfiguracaoInventario configuracao = ProtocoloHelper.configuracoesInventario("INV002");
            Assert.True(configuracao.Sucesso);
            Assert.True(configuracao.MultiplasContagens);
            Assert.True(configuracao.SolicitaLotes);
            Assert.Equal("000001", configuracao.CodigoLoja);
            // An unknown inventory code comes back as a failed reply, not as an exception.
            Assert.False(ProtocoloHelper.configuracoesInventario("INV999").Sucesso);
        }

        [Fact]
        public void Job05_ContagemSimplesTiraOProdutoDosNaoContados()
        {
            // INV001 starts with three uncounted products; after one simple count by barcode only
            // 1002 and 1003 must remain, with 1002 first.
            Assert.Equal(3, ProtocoloHelper.listarProdutosNaoContatos("INV001").Produtos.Count);
            Assert.True(ProtocoloHelper.contagemSimples("INV001", "7891000100011", 12, "ADMIN").Sucesso);

            Tipos.ProdutosNaoContados naoContados = ProtocoloHelper.listarProdutosNaoContatos("INV001").Produtos;
            Assert.Equal(new[] { "1002", "1003" }, naoContados.Select(p => p.getCodigo()));
            Assert.Equal("FEIJAO CARIOCA 1KG", naoContados[0].getDescricao());
            // A product outside the inventory is refused with this exact text.
            Assert.Equal("Produto não pertence ao inventário", ProtocoloHelper.contagemSimples("INV001", "2001", 1, "ADMIN").MensagemErro);
        }

        [Fact]
        public void Job05_ContagemMultiplaNoLoteAteOLoteSerFechado()
        {
            Assert.True(ProtocoloHelper.consultarLote("INV002", "1").Sucesso);
            Assert.False(ProtocoloHelper.consultarLote("INV002", "9").Sucesso);

            // The test expects this count, in lot 1 of count 2, to take product 2001 off INV002's
            // uncounted list.
            Assert.True(ProtocoloHelper.contagemMultipla("INV002", 2, "1", "2020010012501", 1.25, "ADMIN").Sucesso);
            Assert.DoesNotContain("2001", ProtocoloHelper.listarProdutosNaoContatos("INV002").Produtos.Select(p => p.getCodigo()));

            // Closing lot 1 blocks only that lot: a lookup then reports it closed and a count in
            // it fails, while lot 2 still takes counts.
            Assert.True(ProtocoloHelper.FecharContagemLote("INV002", "1").Sucesso);
            Assert.Equal("Lote 1 já fechado", ProtocoloHelper.consultarLote("INV002", "1").MensagemErro);
            Assert.False(ProtocoloHelper.contagemMultipla("INV002", 2, "1", "1001", 1, "ADMIN").Sucesso);
            Assert.True(ProtocoloHelper.contagemMultipla("INV002", 2, "2", "1001", 1, "ADMIN").Sucesso);
        }

        [Fact]
        public void Job11_ConferenciaDeEntradaComValidadeAteSerEncerrada()
        {
            // A check is found by its identifier with type L or by its number with type C, and
            // both return the numeric code that every later call uses.
            RespostaConsultaConferencia conferencia = ProtocoloHelper.consultarConferencia("LOC-0001", "L");
            Assert.Equal(55001, conferencia.CodigoConferencia);
            Assert.True(conferencia.ControlaValidade);
            Assert.Equal(55002, ProtocoloHelper.consultarConferencia("55002", "C").CodigoConferencia);

            RespostaConsultaProdutoConferencia feijao = ProtocoloHelper.consultarProdutosConferencia(55001, "7891000100028");
            Assert.True(feijao.ControlaValidade);
            Assert.Equal("FD", feijao.Unidade);
            Assert.Equal("Produto não pertence à conferência", ProtocoloHelper.consultarProdutosConferencia(55001, "1003").MensagemErro);

            // Dates go as day/month/year with slashes; the same kind of count with dashes is
            // expected to fail.
            Assert.True(ProtocoloHelper.contagemConferenciaValidade(55001, "ADMIN", "7891000100028", 20, "31/12/2027").Sucesso);
            Assert.True(ProtocoloHelper.contagemConferencia(55001, "ADMIN", "1001", 10).Sucesso);
            Assert.False(ProtocoloHelper.contagemConferenciaValidade(55001, "ADMIN", "1002", 4, "31-12-2027").Sucesso);

            // After closing, counts get the closed-check message and the identifier lookup no
            // longer finds the check.
            Assert.True(ProtocoloHelper.encerrarConferencia(55001, "ADMIN").Sucesso);
            Assert.Equal("Conferência já encerrada", ProtocoloHelper.contagemConferencia(55001, "ADMIN", "1001", 1).MensagemErro);
            Assert.False(ProtocoloHelper.consultarConferencia("LOC-0001", "L").Sucesso);
        }

        [Fact]
        public void Job12_ConferenciaDePedidoDeVendaValidaEEncerra()
        {
            Assert.True(ProtocoloHelper.ConsultarPedidoVenda("000001", "5001").Sucesso);
            // The barcode lookup returns the internal product code and, as the maximum, the
            // ordered quantity, six here.
            RespostaConsultaProdutoConferenciaPedidoVenda oleo = ProtocoloHelper.consultarProdutoConferenciaPedidoVenda("000001", "5001", "ADMIN", "7891000100035");
            Assert.Equal("1003", oleo.Codigo);
            Assert.Equal(6, oleo.QuantidadeMaxima);
            Assert.False(ProtocoloHelper.consultarProdutoConferenciaPedidoVenda("000001", "5001", "ADMIN", "1002").Sucesso);

            // Validation lists the ordered products that are still missing from the entries: with
            // only 1003 typed, 1001 is the single one left, and adding 1001 with 10 makes
            // validation pass.
            RespostaValidacaoDigitacaoConferenciaPedidoVenda falta = ProtocoloHelper.ValidarDigitacoesDaConferenciaDePedidoDeVenda("000001", "5001", Entradas("1003", 6));
            Assert.False(falta.Sucesso);
            Assert.Equal("1001", falta.Produtos.Single().getCodigo());
            Tipos.Digitacoes completas = Entradas("1003", 6, "1001", 10);
            Assert.True(ProtocoloHelper.ValidarDigitacoesDaConferenciaDePedidoDeVenda("000001", "5001", completas).Sucesso);

            Assert.True(ProtocoloHelper.EncerrarConferenciaPedidoVenda("000001", "5001", "ADMIN", completas).Sucesso);
            Assert.Equal("Pedido já conferido", ProtocoloHelper.ConsultarPedidoVenda("000001", "5001").MensagemErro);
        }

        [Fact]
        public void Job13_ConferenciaDePedidoDeTransferenciaValidaEEncerra()
        {
            Assert.True(ProtocoloHelper.ConsultarPedidoTransferencia("000001", "7001").Sucesso);
            // Sales order 5001 is not found as a transfer, so the two kinds of order are looked up
            // apart.
            Assert.False(ProtocoloHelper.ConsultarPedidoTransferencia("000001", "5001").Sucesso);
            Assert.Equal(2.5, ProtocoloHelper.consultarProdutoConferenciaPedidoTransferencia("000001", "7001", "ADMIN", "2001").QuantidadeMaxima);

            // Validation with only 1001 flags 2001 as missing, yet closing with those same entries
            // is expected to succeed, and 7001 can no longer be looked up.
            RespostaValidacaoDigitacaoConferenciaTransferencia falta = ProtocoloHelper.ValidarDigitacoesDaConferenciaDeTransferencia("000001", "7001", Entradas("1001", 5));
            Assert.Equal("2001", falta.Produtos.Single().getCodigo());

            Assert.True(ProtocoloHelper.EncerrarConferenciaPedidoTransferencia("000001", "7001", "ADMIN", Entradas("1001", 5)).Sucesso);
            Assert.False(ProtocoloHelper.ConsultarPedidoTransferencia("000001", "7001").Sucesso);
        }
    }
}
