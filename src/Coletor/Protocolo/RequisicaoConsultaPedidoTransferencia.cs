/*
 * Formats a pipe-separated request carrying a store code and then an order code after a fixed
 * numeric prefix. Its reply is parsed by a plain RespostaBasica, so callers get only the base
 * fields.
 */
using System;

namespace Protocolo
{
    public class RequisicaoConsultaPedidoTransferencia : RequisicaoBasica
    {
        private static String REQUISICAO = "32|{0}|{1}";

        private String codigoLoja;
        private String codigoPedido;

        public RequisicaoConsultaPedidoTransferencia(String codigoLoja, String codigoPedido)
        {
            this.codigoLoja = codigoLoja;
            this.codigoPedido = codigoPedido;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaBasica();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            return String.Format(REQUISICAO, codigoLoja, codigoPedido);
        }
    }
}
