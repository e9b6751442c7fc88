/*
 * Builds a label reprint request with the store code followed by the product code after a fixed
 * numeric prefix, pipe-separated. Its reply is parsed by RespostaBasica, so callers get only the
 * base outcome fields.
 */
using System;

namespace Protocolo
{
    public class RequisicaoReimpressaoEtiqueta: RequisicaoBasica
    {
        private const String REQUISICAO = "21|{0}|{1}";
        

        private String codigoProduto;
        private String codigoLoja;
        public RequisicaoReimpressaoEtiqueta(String codigoLoja, String codigoProduto)            
        {
            this.codigoLoja = codigoLoja;
            this.codigoProduto = codigoProduto;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaBasica();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            return String.Format(REQUISICAO, codigoLoja, codigoProduto);
        }
    }
}
