/*
 * Builds the product lookup for a sales order check by joining the store, order, operator and
 * product codes with pipes after a fixed leading field; its reply is parsed by
 * RespostaConsultaProdutoConferenciaPedidoVenda.
 */
using System;

namespace Protocolo
{
    public class RequisicaoConsultaProdutoConferenciaPedidoVenda : RequisicaoBasica
    {
        /// <summary>
        /// Fields follow the constructor order, so store "1", order "50", operator "7" and product
        /// "789" give "35|1|50|7|789".
        /// </summary>
        private const String REQUISICAO_PEDIDO = "35|{0}|{1}|{2}|{3}";

        private String codigoLoja;
        private String codigoPedido;
        private String codigoOperador;
        private String codigoProduto;

        public RequisicaoConsultaProdutoConferenciaPedidoVenda(String codigoLoja, String codigoPedido, String codigoOperador, String codigoProduto)
        {
            this.codigoLoja = codigoLoja;
            this.codigoPedido = codigoPedido;
            this.codigoOperador = codigoOperador;
            this.codigoProduto = codigoProduto;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaConsultaProdutoConferenciaPedidoVenda();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            return String.Format(REQUISICAO_PEDIDO, codigoLoja, codigoPedido, codigoOperador, codigoProduto);
        }
    }
}
