/*
 * Gives one static method per server operation. Each public method builds the matching request
 * object from its arguments, sends it through the private despachar, and casts the returned
 * IResposta to that operation's concrete response type. All calls share one dispatcher, created by
 * the static field initializer through DespachadorHelper. Settings passed to definirConfiguracao,
 * directly or through ECO(configuracao), therefore stay on that dispatcher and apply to every
 * later call. The class keeps no other state. If the dispatcher returns an object of another type,
 * the cast in the calling method throws InvalidCastException, while a null reference passes the
 * cast and reaches the caller.
 */
using System;

namespace Protocolo
{
    public class ProtocoloHelper
    {
        #region Atributos privados estáticos

        /// <summary>
        /// The static initializer creates this dispatcher before any method here can use it. It is
        /// the only one the class uses, so its configuration is shared by every request sent from
        /// any caller.
        /// </summary>
        static IDespachador despachador = DespachadorHelper.criarDespachador();

        #endregion Atributos privados estáticos

        #region Métodos públicos estáticos

        /// <summary>
        /// Atribui as configurações ao despachador
        /// </summary>
        /// <param name="configuracao">Configuração de acesso ao servidor</param>
        public static void definirConfiguracao(Configuracao configuracao)
        {
            // Only forwards the settings to the shared dispatcher. They stay in effect for every
            // later request until another configuration is assigned.
            despachador.atribuirConfiguracoes(configuracao);
        }

        #endregion Métodos públicos estáticos

        #region Métodos privados

        /// <summary>
        /// Envia a requisição para execução e retorna a Resposta
        /// </summary>
        /// <param name="requisicao">Requisição a ser enviada</param>
        /// <returns>Resposta</returns>
        private static IResposta despachar(IRequisicao requisicao)
        {
            // Every public method sends through here, so behaviour added at this point applies to
            // all operations at once. The result is returned unchanged and untyped; each caller
            // casts it to the response type it expects.
            return despachador.despachar(requisicao);
        }

        #endregion Métodos privados

        #region Métodos públicos

        /// <summary>
        /// Teste de comunicação
        /// </summary>
        public static RespostaECO ECO(Configuracao configuracao)
        {
            // Configures the shared dispatcher before sending. This overload therefore changes the
            // connection used by every later call, not only by this echo.
            definirConfiguracao(configuracao);
            return (RespostaECO)despachar(new RequisicaoECO());
        }

        /// <summary>
        /// Sends the echo using whatever configuration the shared dispatcher already holds, so it
        /// does not reset earlier settings.
        /// </summary>
        public static RespostaECO ECO()
        {
            return (RespostaECO)despachar(new RequisicaoECO());
        }

        /// <summary>
        /// Retorna a lista de Inventários abertos
        /// </summary>
        /// <returns>Resposta da Requisição</returns>
        public static RespostaListagemInventarios listarInventarios()
        {
            // Takes no arguments: the request carries no parameters, and the reply is cast to the
            // inventory listing type.
            return (RespostaListagemInventarios)despachar(new RequisicaoListagemInventarios());
        }

        /// <summary>
        /// Retornar os dados de um produto
        /// </summary>
        /// <param name="codigoProduto">Produto a ser consultado</param>
        /// <returns>Resposta da Requisição</returns>
        public static RespostaConsultaProduto consultarProdutos(string codigoProduto, string codigoLoja, string tipounidade)
        {
            // Arguments go into the request in the order product, store, unit type, which is the
            // order of the fields in its layout. For example ("123", "1", "UN") becomes
            // "9|123|1|UN".
            return (RespostaConsultaProduto)despachar(new RequisicaoConsultaProduto(codigoProduto, codigoLoja, tipounidade));
        }

        /// <summary>
        /// Busca as configurações do Inventário
        /// </summary>
        /// <param name="codigoInventario">Inventário</param>
        /// <returns>Validação do código do Inventário</returns>
        public static RespostaConfiguracaoInventario configuracoesInventario(string codigoInventario)
        {
            return (RespostaConfiguracaoInventario)despachar(new RequisicaoConfiguracaoInventario(codigoInventario));
        }

        /// <summary>
        /// Envia a contagem de um produto
        /// </summary>
        /// <param name="codigoInventario">Inventário</param>
        /// <param name="codigoProduto">Produto</param>
        /// <param name="quantidade">Quantidade</param>
        /// <param name="codigoOperador">Operador</param>
        /// <returns>Resposta da Requisição</returns>
        public static RespostaBasica contagemSimples(string codigoInventario, string codigoProduto, double quantidade, string codigoOperador)
        {
            // Builds a single count request. The caller receives only the fields RespostaBasica
            // exposes.
            return (RespostaBasica)despachar(new RequisicaoContagemSimples(codigoInventario, codigoProduto, quantidade, codigoOperador));
        }

        /// <summary>
        /// Requisição de contagem múltipla
        /// </summary>
        /// <param name="codigoInventario">Inventário</param>
        /// <param name="contagem">Contagem (1 ou 2)</param>
        /// <param name="codigoProduto">Produto</param>
        /// <param name="quantidade">Quantidade</param>
        /// <param name="codigoOperador">Operador</param>
        /// <returns>Retorno básico de sucesso</returns>
        public static RespostaBasica contagemMultipla(string codigoInventario, int contagem, string lote,
            string codigoProduto, double quantidade, string codigoOperador)
        {
            // The documented 1-or-2 range for contagem is not checked here, so any int reaches the
            // request. The lot is placed between the count number and the product code.
            return (RespostaBasica)despachar(new RequisicaoContagemMultipla(codigoInventario, contagem, lote,
                codigoProduto, quantidade, codigoOperador));
        }

        /// <summary>
        /// Requisição de consulta de lote
        /// </summary>
        /// <param name="codigoInventario">Inventário</param>
        /// <param name="codigoLote">Lote</param>
        /// <returns>Retorno</returns>
        public static RespostaConsultaLote consultarLote(string codigoInventario, string codigoLote)
        {
            // Pairs an inventory with a lot code, and the reply is cast to the lot query type.
            return (RespostaConsultaLote)despachar(new RequisicaoConsultaLote(codigoInventario, codigoLote));
        }

        public static RespostaConsultaConferencia consultarConferencia(String idConferencia, String tipo)
        {
            return (RespostaConsultaConferencia)despachar(new RequisicaoConsultaConferencia(idConferencia, tipo));
        }

        /// <summary>
        /// Returns the base response type, so callers only see what RespostaBasica exposes about
        /// the checker.
        /// </summary>
        public static RespostaBasica consultarConferente(string codigoConferente)
        {
            return (RespostaBasica)despachar(new RequisicaoConsultaConferente(codigoConferente));
        }

        /// <summary>
        /// Uses the same request type as contagemConferenciaValidade, but passes an empty string in
        /// the validity position. Use the other method when a validity has to be sent.
        /// </summary>
        public static RespostaBasica contagemConferencia(long codigoConferencia, string codigoConferente, string codigoProduto, double quantidade)
        {
            return (RespostaBasica)despachar(new RequisicaoContagemConferencia(codigoConferencia, codigoConferente, codigoProduto, quantidade, ""));
        }

        /// <summary>
        /// Differs from contagemConferencia only in passing the caller's validity text as the fifth
        /// request argument.
        /// </summary>
        public static RespostaBasica contagemConferenciaValidade(long codigoConferencia, string codigoConferente, string codigoProduto, double quantidade, string validade)
        {
            return (RespostaBasica)despachar(new RequisicaoContagemConferencia(codigoConferencia, codigoConferente, codigoProduto, quantidade, validade));
        }

        /// <summary>
        /// Builds RequisicaoEncerrarContagem, whose layout is "13|{0}|{1}". For example, conference
        /// 10 and checker "C5" are sent as "13|10|C5".
        /// </summary>
        public static RespostaBasica encerrarConferencia(long codigoConferencia, string codigoConferente)
        {
            return (RespostaBasica)despachar(new RequisicaoEncerrarContagem(codigoConferencia, codigoConferente));
        }

        public static RespostaConsultaProdutoConferencia consultarProdutosConferencia(long codigoConferencia, string codigoProduto)
        {
            return (RespostaConsultaProdutoConferencia)despachar(new RequisicaoConsultaProdutoConferencia(codigoConferencia, codigoProduto));
        }

        /// <summary>
        /// Takes the employee code as its only filter, and the reply is cast to the store listing
        /// type.
        /// </summary>
        public static RespostaListagemLojas listarLojas(string codigoFuncionario)
        {
            return (RespostaListagemLojas)despachar(new RequisicaoListagemLojas(codigoFuncionario)); 
        }

        /// <summary>
        /// Lists locations for a single store code, and the reply is cast to the location listing
        /// type.
        /// </summary>
        public static RespostaListagemLocais listarLocais(String codigoLoja)
        {
            return (RespostaListagemLocais)despachar(new RequisicaoListagemLocais(codigoLoja));
        }

        /// <summary>
        /// Takes no arguments: the request's payload is fixed at "17|".
        /// </summary>
        public static RespostaListagemTipoAjusteQuebra listarTiposAjusteQuebra()
        {
            return (RespostaListagemTipoAjusteQuebra)despachar(new RequisicaoListagemTipoAjusteQuebra());
        }

        /// <summary>
        /// The six values go into RequisicaoAjuste in exactly this parameter order, so reordering
        /// them here would change what the request receives.
        /// </summary>
        public static RespostaBasica Ajuste(string codigoLoja, string codigoLocal, string codigoTipo, string codigoOperador, string codigoProduto, double quantidade)
        {
            return (RespostaBasica)despachar(new RequisicaoAjuste(codigoLoja, codigoLocal, codigoTipo, codigoOperador, codigoProduto, quantidade));
        }

        public static RespostaConsultaPrecoProduto consultarProdutoConferenciaPreco(String codigoLoja, String codigoProduto)
        {
            return (RespostaConsultaPrecoProduto)despachar(new RequisicaoConsultaPrecoProduto(codigoLoja, codigoProduto));
        }

        public static RespostaConfiguracoesPreco configuracoesDoPreco()
        {
            return (RespostaConfiguracoesPreco)despachar(new RequisicaoConfiguracoesPreco());
        }

        public static RespostaBasica registarReimpressaoEtiqueta(String codigoLoja, String codigoProduto)
        {
            return (RespostaBasica)despachar(new RequisicaoReimpressaoEtiqueta(codigoLoja, codigoProduto));
        }

        /// <summary>
        /// Passes the operator code and password to the request as given. This method does not
        /// transform either value.
        /// </summary>
        public static RespostaLogin Login(String codigoOperador, String senha)
        {
            return (RespostaLogin)despachar(new RequisicaoLogin(codigoOperador, senha));
        }

        public static RespostaAcesso Acesso(String codigoOperador, String codigoRotina)
        {
            return (RespostaAcesso)despachar(new RequisicaoAcesso(codigoOperador, codigoRotina));
        }

        /// <summary>
        /// Extends Acesso with a third code for the subroutine, and the reply is cast to its own
        /// response type.
        /// </summary>
        public static RespostaAcessoSubrotina AcessoSubrotina(String codigoOperador, String codigoRotina, String codigoSubrotina)
        {
            return (RespostaAcessoSubrotina)despachar(new RequisicaoAcessoSubrotina(codigoOperador, codigoRotina, codigoSubrotina));
        }

        public static RespostaBasica FecharContagemLote(String inventario, String lote)
        {
            return (RespostaBasica)despachar(new RequisicaoFecharLoteInventario(inventario, lote));
        }

        /// <summary>
        /// The six arguments, including the Digitacoes collection and the damage reason, are
        /// forwarded in the same order to the request constructor.
        /// </summary>
        public static RespostaBasica EncerrarTransferenciaEntreLocais(String codigoLoja, String codigoLocalOrigem, String codigoLocalDestino, String codigoOperador, Tipos.Digitacoes digitacoes, String motivoAvaria)
        {
            return (RespostaBasica)despachar(new ReqisacaoEncerrarTransferenciaEntreLocais(codigoLoja, codigoLocalOrigem, codigoLocalDestino, codigoOperador, digitacoes, motivoAvaria));
        }

        /// <summary>
        /// Takes no arguments, and the reply is cast to the sector listing type.
        /// </summary>
        public static RespostaListagemSetores listarSetores()
        {
            return (RespostaListagemSetores)despachar(new RequisicaoListagemSetores());
        }

        public static RespostaListagemTipoRequisicaoConsumo listaTiposDeRequisicao()
        {
            return (RespostaListagemTipoRequisicaoConsumo)despachar(new RequisicaoListagemTipoRequisicaoConsumo());
        }

        /// <summary>
        /// The request writes these five values as "30|loja|setor|tipo|operador|digitacoes", with
        /// the last one obtained from Digitacoes.ToString().
        /// </summary>
        public static RespostaBasica EncerrarRequisicaoConsumo(String codigoLoja, String codigoSetor, String codigoTipo, String codigoOperador, Tipos.Digitacoes digitacoes)
        {
            return (RespostaBasica)despachar(new ResquisicaoEncerrarRequisicaoConsumo(codigoLoja, codigoSetor, codigoTipo, codigoOperador, digitacoes));
        }

        public static RespostaProdutosNaoContadosInventario listarProdutosNaoContatos(string codigoInventario)
        {
            return (RespostaProdutosNaoContadosInventario)despachar(new RequisicaoProdutosNaoContadosInventario(codigoInventario));
        }

        /// <summary>
        /// Mirrors ConsultarPedidoTransferencia. Only the request type differs, and both return
        /// RespostaBasica.
        /// </summary>
        public static RespostaBasica ConsultarPedidoVenda(String codigoLoja, String codigoPedido)
        {
            return (RespostaBasica)despachar(new RequisicaoConsultaPedidoVenda(codigoLoja, codigoPedido));
        }

        public static RespostaBasica ConsultarPedidoTransferencia(String codigoLoja, String codigoPedido)
        {
            return (RespostaBasica)despachar(new RequisicaoConsultaPedidoTransferencia(codigoLoja, codigoPedido));
        }

        /// <summary>
        /// Mirrors EncerrarConferenciaPedidoTransferencia, with a different request type and the
        /// same RespostaBasica result.
        /// </summary>
        public static RespostaBasica EncerrarConferenciaPedidoVenda(String codigoLoja, String codigoPedido, String codigoOperador, Tipos.Digitacoes digitacoes)
        {
            return (RespostaBasica)despachar(new RequisicaoEncerrarConferenciaPedidoVenda(codigoLoja, codigoPedido, codigoOperador, digitacoes));
        }

        public static RespostaBasica EncerrarConferenciaPedidoTransferencia(String codigoLoja, String codigoPedido, String codigoOperador, Tipos.Digitacoes digitacoes)
        {
            return (RespostaBasica)despachar(new RequisicaoEncerrarConferenciaPedioTransferencia(codigoLoja, codigoPedido, codigoOperador, digitacoes));
        }

        /// <summary>
        /// Builds the "39|loja|pedido|digitacoes" request, and the reply is cast to the transfer
        /// validation response.
        /// </summary>
        public static RespostaValidacaoDigitacaoConferenciaTransferencia ValidarDigitacoesDaConferenciaDeTransferencia(String codigoLoja, String codigoPedido, Tipos.Digitacoes digitacoes)
        {
            return (RespostaValidacaoDigitacaoConferenciaTransferencia)despachar(new RequisicaoValidacaoDigitacaoConferenciaTransferencia(codigoLoja, codigoPedido, digitacoes));
        }

        /// <summary>
        /// The response's Produtos list is rebuilt by that type's traduzir from each "|" field
        /// after the first, with each field split on ";".
        /// </summary>
        public static RespostaValidacaoDigitacaoConferenciaPedidoVenda ValidarDigitacoesDaConferenciaDePedidoDeVenda(String codigoLoja, String codigoPedido, Tipos.Digitacoes digitacoes)        {
            return (RespostaValidacaoDigitacaoConferenciaPedidoVenda)despachar(new RequisicaoValidacaoDigitacaoConferenciaPedidoVenda(codigoLoja, codigoPedido, digitacoes));
        }

        public static RespostaConsultaProdutoConferenciaPedidoVenda consultarProdutoConferenciaPedidoVenda(String codigoLoja, String codigoPedido, String codigoOperador, String codigoProduto)
        {
            return (RespostaConsultaProdutoConferenciaPedidoVenda)despachar(new RequisicaoConsultaProdutoConferenciaPedidoVenda(codigoLoja, codigoPedido, codigoOperador, codigoProduto));
        }

        public static RespostaConsultaProdutoConferenciaPedidoTransferencia consultarProdutoConferenciaPedidoTransferencia(String codigoLoja, String codigoPedido, String codigoOperador, String codigoProduto)
        {
            return (RespostaConsultaProdutoConferenciaPedidoTransferencia)despachar(new RequisicaoConsultaProdutoConferenciaPedidoTransferencia(codigoLoja, codigoPedido, codigoOperador, codigoProduto));
        }

        /// <summary>
        /// The returned Descricao, Unidade and Saldo are filled by that type's traduzir only when
        /// its Sucesso is true.
        /// </summary>
        public static RespostaConsultaEstoque consultarEstoque(String codigoLoja, String codigoLocal, String codigoProduto)
        {
            return (RespostaConsultaEstoque)despachar(new RequisicaoConsultaEstoque(codigoLoja , codigoLocal , codigoProduto));
        }

        public static RespostaEnderecamentoEstoque consultarEnderecosEstoque(String codigoLoja, String codigoProduto)
        {
            return (RespostaEnderecamentoEstoque)despachar(new RequisicaoEnderecamentoEstoque(codigoLoja, codigoProduto));
        }

        /// <summary>
        /// Takes no arguments: the request's payload is fixed at "42|".
        /// </summary>
        public static RespostaListagemMotivoAvaria listarMotivoAvaria()
        {
            return (RespostaListagemMotivoAvaria)despachar(new RequisicaoListagemMotivoAvaria());
        }

        /// <summary>
        /// The response's TipoLocal comes from the second reply field even when Sucesso is false,
        /// and stays null if the reply has only one field.
        /// </summary>
        public static RespostaTipoLocal consultarTipoLocal(String codigoLoja, String codigoLocal)
        {
            return (RespostaTipoLocal)despachar(new RequisicaoTipoLocal(codigoLoja, codigoLocal));
        }

        /// <summary>
        /// Returns its own response type, unlike the other Encerrar and encerrar methods in this
        /// class, which all return RespostaBasica.
        /// </summary>
        public static RespostaRequisicaoAbastecimento encerrarRequsicaoDeAbastecimento(String codigoLoja, String codigoOperador, Tipos.Digitacoes digitacao)
        {
            return (RespostaRequisicaoAbastecimento)despachar(new RequisicaoRequisicaoAbastecimento(codigoLoja ,codigoOperador ,digitacao));
        }

        #endregion Métodos públicos
    }
}
