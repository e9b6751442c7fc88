/*
 * Builds a simple counting request that sends inventory code, product code, quantity and operator
 * code, in that order, after a fixed numeric prefix. The reply is parsed only by the base
 * RespostaBasica.
 */
using System;

namespace Protocolo
{
    public class RequisicaoContagemSimples : RequisicaoBasica
    {
        private const String REQUISICAO = "5|{0}|{1}|{2}|{3}";
        private String codigoInventario;
        private String codigoProduto;
        private double quantidade;
        private String codigoOperador;


        public RequisicaoContagemSimples(String codigoInventario, String codigoProduto, double quantidade, String codigoOperador)
        {
            this.codigoInventario = codigoInventario;
            this.codigoProduto = codigoProduto;
            this.quantidade = quantidade;
            this.codigoOperador = codigoOperador;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaBasica();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            // The quantity is formatted with the current culture, so 2.5 becomes 2,5 under a
            // culture whose decimal separator is a comma.
            return String.Format(REQUISICAO, codigoInventario, codigoProduto, quantidade, codigoOperador);
        }
    }
}
