/*
 * Builds the request that looks up one product while checking a transfer order. It carries store,
 * order, operator and product codes in that order after a fixed numeric prefix, and hands the
 * reply to RespostaConsultaProdutoConferenciaPedidoTransferencia.
 */
using System;

namespace Protocolo
{
    public class RequisicaoConsultaProdutoConferenciaPedidoTransferencia : RequisicaoBasica
    {
        private static String REQUISICAO = "34|{0}|{1}|{2}|{3}";

        private String codigoLoja;
        private String codigoPedido;
        private String codigoOperador;
        private String codigoProduto;

        public RequisicaoConsultaProdutoConferenciaPedidoTransferencia(String codigoLoja, String codigoPedido, String codigoOperador, String codigoProduto)
        {
            this.codigoLoja = codigoLoja;
            this.codigoPedido = codigoPedido;
            this.codigoOperador = codigoOperador;
            this.codigoProduto = codigoProduto;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaConsultaProdutoConferenciaPedidoTransferencia();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            // Values are inserted as given, so a null code becomes an empty field between the
            // pipes.
            return String.Format(REQUISICAO, codigoLoja, codigoPedido, codigoOperador, codigoProduto);
        }
    }
}
