/*
 * Builds the request for the list of locations of one store: a fixed numeric prefix and the store
 * code separated by a pipe. The reply is handed to RespostaListagemLocais.
 */
using System;

namespace Protocolo
{
    public class RequisicaoListagemLocais : RequisicaoBasica
    {
        private static String REQUISICAO = "16|{0}";
        
        private String codigoLoja;
        
        public RequisicaoListagemLocais(String codigoLoja)
        {
            this.codigoLoja = codigoLoja;
        }

        override protected IResposta criarResposta()
        {
            return new RespostaListagemLocais();
        }

        public override String prepararRequisicaoParaEnvio()
        {
            return String.Format(REQUISICAO, codigoLoja);            
        }
    }
}
