/*
 * Builds a pipe-separated price query: a fixed numeric prefix, then the store code, then the
 * product code. The reply text goes to a RespostaConsultaPrecoProduto, which reads a description,
 * three prices and three offer flags.
 */
using System;

namespace Protocolo
{
    public class RequisicaoConsultaPrecoProduto: RequisicaoBasica
    {
        private const String REQUISICAO = "20|{0}|{1}";
        
        private String codigoProduto;
        private String codigoLoja;
        public RequisicaoConsultaPrecoProduto(String codigoLoja, String codigoProduto)            
        {
            this.codigoLoja = codigoLoja;
            this.codigoProduto = codigoProduto;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaConsultaPrecoProduto();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            return String.Format(REQUISICAO, codigoLoja, codigoProduto);
        }
    }
}
