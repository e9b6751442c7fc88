/*
 * Drives the protocol helper's calls, one test per numbered job, against the server that the
 * ComServidor base sets up, and checks each reply's success flag, message and fields. Stock-moving
 * tests read balances back with Saldo(store, location, product) and build typed entries with
 * Entradas(product, quantity, ...). Balances and sequence numbers asserted here depend on the
 * server's state when each test runs, so reordering calls inside a test changes the expected
 * numbers.
 */
using Protocolo;
using Xunit;

namespace Coletor.Tests
{
    /// <summary>
    /// The jobs of shared/jobs.md that the settings, login, stock, price and lookup screens make,
    /// through the ProtocoloHelper calls those screens make, against the stand-in server.
    /// </summary>
    public class TrabalhosTests : ComServidor
    {
        /// <summary>
        /// Access to routine 1157 is asserted granted for ADMIN and refused for JOAO.
        /// </summary>
        [Fact]
        public void Job02_TestarConexaoMostraAVersaoEConfiguracaoPedeARotina1157()
        {
            RespostaECO eco = ProtocoloHelper.ECO();
            Assert.True(eco.Sucesso);
            Assert.Equal("1.0 (substituto)", eco.Versao);

            Assert.True(ProtocoloHelper.Acesso("ADMIN", "1157").Sucesso);
            Assert.False(ProtocoloHelper.Acesso("JOAO", "1157").Sucesso);
        }

        [Fact]
        public void Job03_LoginDevolveCodigoENomeERecusaSenhaErrada()
        {
            // The login name is passed in lower case yet the reply carries the code ADMIN.
            RespostaLogin login = ProtocoloHelper.Login("admin", "1234");
            Assert.True(login.Sucesso);
            // One assertion checks code and description together by joining them with a '-' char.
            Assert.Equal("ADMIN-ADMINISTRADOR", login.Codigo + '-' + login.Descricao);

            // A wrong password and an unknown user both fail, and only the wrong password is
            // asserted to carry the message "Senha inválida".
            RespostaLogin errado = ProtocoloHelper.Login("ADMIN", "0000");
            Assert.False(errado.Sucesso);
            Assert.Equal("Senha inválida", errado.MensagemErro);
            Assert.False(ProtocoloHelper.Login("NINGUEM", "1234").Sucesso);
        }

        /// <summary>
        /// Routine 0522 grants both its Acesso and Inclusao sub-permissions to ADMIN and refuses
        /// Inclusao to JOAO.
        /// </summary>
        [Fact]
        public void Job06_AjusteSoComAcessoEMudaOSaldoNoSentidoDoTipo()
        {
            Assert.True(ProtocoloHelper.AcessoSubrotina("ADMIN", "0522", "Acesso").Sucesso);
            Assert.True(ProtocoloHelper.AcessoSubrotina("ADMIN", "0522", "Inclusao").Sucesso);
            Assert.False(ProtocoloHelper.AcessoSubrotina("JOAO", "0522", "Inclusao").Sucesso);

            Assert.Equal("02 - QUEBRA", ProtocoloHelper.listarTiposAjusteQuebra().Tipos[1]);
            Assert.True(ProtocoloHelper.Ajuste("000001", "001", "02", "ADMIN", "1001", 5).Sucesso);
            Assert.Equal(115, Saldo("000001", "001", "1001"));
            // From 115, a type 01 adjustment of 2 gives 117, so type 01 adds to the balance.
            Assert.True(ProtocoloHelper.Ajuste("000001", "001", "01", "ADMIN", "1001", 2).Sucesso);
            Assert.Equal(117, Saldo("000001", "001", "1001"));

            // An unknown product code is rejected with its own message rather than by a failed
            // access check.
            RespostaBasica desconhecido = ProtocoloHelper.Ajuste("000001", "001", "01", "ADMIN", "9999", 1);
            Assert.Equal("Produto não encontrado", desconhecido.MensagemErro);
        }

        /// <summary>
        /// Location 003 reports type "A", and the transfer to it is refused without a damage
        /// reason.
        /// </summary>
        [Fact]
        public void Job07_TransferenciaMoveOSaldoEPedeMotivoParaDestinoDeAvaria()
        {
            Assert.Equal("A", ProtocoloHelper.consultarTipoLocal("000001", "003").TipoLocal);
            Assert.Equal("001 - EMBALAGEM DANIFICADA", ProtocoloHelper.listarMotivoAvaria().MotivosAvarias[0]);
            Tipos.Digitacoes entradas = Entradas("1001", 10, "1003", 2);

            // With an empty reason, the 120 at location 001 stays untouched, so a refused transfer
            // moves nothing.
            RespostaBasica semMotivo = ProtocoloHelper.EncerrarTransferenciaEntreLocais("000001", "001", "003", "ADMIN", entradas, "");
            Assert.False(semMotivo.Sucesso);
            Assert.Equal(120, Saldo("000001", "001", "1001"));

            // With reason "001", 10 units of 1001 leave location 001 (120 → 110) and arrive at
            // 003, alongside the 2 units of 1003.
            Assert.True(ProtocoloHelper.EncerrarTransferenciaEntreLocais("000001", "001", "003", "ADMIN", entradas, "001").Sucesso);
            Assert.Equal(110, Saldo("000001", "001", "1001"));
            Assert.Equal(10, Saldo("000001", "003", "1001"));
            Assert.Equal(2, Saldo("000001", "003", "1003"));
        }

        [Fact]
        public void Job08_RequisicaoDeConsumoBaixaDoLocalDeEstoque()
        {
            Assert.Equal("002 - LIMPEZA", ProtocoloHelper.listarSetores().Setores[1]);
            Assert.Equal("01 - USO E CONSUMO", ProtocoloHelper.listaTiposDeRequisicao().Tipos[0]);

            // A consumption request for sector 002 takes 4 units of 1002 out of location 001,
            // leaving 76.
            Assert.True(ProtocoloHelper.EncerrarRequisicaoConsumo("000001", "002", "01", "ADMIN", Entradas("1002", 4)).Sucesso);
            Assert.Equal(76, Saldo("000001", "001", "1002"));
            // An unknown sector, 999, makes the same request fail.
            Assert.False(ProtocoloHelper.EncerrarRequisicaoConsumo("000001", "999", "01", "ADMIN", Entradas("1002", 4)).Sucesso);
        }

        [Fact]
        public void Job09_RequisicaoDeAbastecimentoENumeradaEmSequencia()
        {
            // The first request is numbered 1 and its message counts the two products sent.
            RespostaRequisicaoAbastecimento primeira = ProtocoloHelper.encerrarRequsicaoDeAbastecimento("000001", "ADMIN", Entradas("1001", 3, "1003", 1));
            Assert.True(primeira.Sucesso);
            Assert.Equal("Requisição de abastecimento 1 gerada com 2 produto(s)", primeira.MensagemResposta);

            RespostaRequisicaoAbastecimento segunda = ProtocoloHelper.encerrarRequsicaoDeAbastecimento("000001", "ADMIN", Entradas("1002", 6));
            // The trailing space keeps a number such as 20 from matching the second request's
            // number 2.
            Assert.Contains("abastecimento 2 ", segunda.MensagemResposta);
        }

        [Fact]
        public void Job10_ConferenciaDePrecoEReimpressaoDeEtiqueta()
        {
            RespostaConfiguracoesPreco configuracao = ProtocoloHelper.configuracoesDoPreco();
            Assert.Equal(3, configuracao.NumeroDePrecos);
            Assert.Equal("ATACADO", configuracao.NomePreco2);

            // The lookup takes a store and a barcode and returns description, prices and offer
            // flags.
            RespostaConsultaPrecoProduto preco = ProtocoloHelper.consultarProdutoConferenciaPreco("000001", "7891000100011");
            Assert.Equal("ARROZ TIPO 1 5KG", preco.Descricao);
            Assert.Equal(24.9, preco.Preco1);
            Assert.True(preco.Oferta2);
            // Product 1002 in store 000002 is not found.
            Assert.False(ProtocoloHelper.consultarProdutoConferenciaPreco("000002", "1002").Sucesso);

            Assert.True(ProtocoloHelper.registarReimpressaoEtiqueta("000001", "1001").Sucesso);
            Assert.Equal("Produto não encontrado", ProtocoloHelper.registarReimpressaoEtiqueta("000001", "9999").MensagemErro);
        }

        [Fact]
        public void Job14_ConsultaProdutoPorBarrasEPorEtiquetaDeBalanca()
        {
            Assert.Equal("000001 - LOJA CENTRO", ProtocoloHelper.listarLojas("ADMIN").Lojas[0]);

            // The last argument picks the unit: "V" gives UN and "C" gives FD for the same product
            // 1002.
            RespostaConsultaProduto porBarras = ProtocoloHelper.consultarProdutos("7891000100028", "000001", "V");
            Assert.Equal("1002", porBarras.Codigo);
            Assert.Equal("FEIJAO CARIOCA 1KG", porBarras.Descricao);
            Assert.Equal("UN", porBarras.Unidade);
            Assert.Equal("FD", ProtocoloHelper.consultarProdutos("1002", "000001", "C").Unidade);

            // A scale label resolves to product 2001 and also returns a quantity, 1.25.
            RespostaConsultaProduto etiqueta = ProtocoloHelper.consultarProdutos("2020010012501", "000001", "V");
            Assert.Equal("2001", etiqueta.Codigo);
            Assert.Equal(1.25, etiqueta.Quantidade);

            Assert.Equal("Produto não encontrado", ProtocoloHelper.consultarProdutos("123", "000001", "V").MensagemErro);
        }

        [Fact]
        public void Job15_ConsultaEstoquePorLocal()
        {
            // Assert.Equal on the arrays compares order as well as content, so store 000002 must
            // list exactly these two locations in this order.
            Assert.Equal(new[] { "001 - DEPOSITO", "002 - AVARIAS E TROCAS" }, ProtocoloHelper.listarLocais("000002").Locais);
            RespostaConsultaEstoque estoque = ProtocoloHelper.consultarEstoque("000001", "002", "7891000100011");
            Assert.Equal("ARROZ TIPO 1 5KG", estoque.Descricao);
            Assert.Equal("UN", estoque.Unidade);
            Assert.Equal(24, estoque.Saldo);
        }

        [Fact]
        public void Job16_EnderecamentoListaLocalEEndereco()
        {
            // Product 1001 has two addresses, and each entry exposes its location and address
            // through getter methods.
            RespostaEnderecamentoEstoque resposta = ProtocoloHelper.consultarEnderecosEstoque("000001", "1001");
            Assert.Equal(2, resposta.Enderecos.Count);
            Assert.Equal("002", resposta.Enderecos[1].getLocal());
            Assert.Equal("GONDOLA 03 - PRATELEIRA 2", resposta.Enderecos[1].getEndereco());
            // A product with no address is reported as a failure, not as an empty list.
            Assert.False(ProtocoloHelper.consultarEnderecosEstoque("000001", "1002").Sucesso);
        }

        [Fact]
        public void Job18_ConsultaDeConferente()
        {
            // An existing operator succeeds, and an unknown one fails with "Operador não
            // encontrado".
            Assert.True(ProtocoloHelper.consultarConferente("JOAO").Sucesso);
            Assert.Equal("Operador não encontrado", ProtocoloHelper.consultarConferente("NINGUEM").MensagemErro);
        }
    }
}
