/*
 * Builds the text message for an access request: a fixed numeric prefix followed by the operator
 * and routine codes, all separated by pipes. It supplies a RespostaAcesso to parse the reply.
 */
using System;

namespace Protocolo
{
    public class RequisicaoAcesso : RequisicaoBasica
    {
        private const String REQUISICAO = "23|{0}|{1}";
        private String codigoOperador;
        private String codigoRotina;

        public RequisicaoAcesso(String codigoOperador, String codigoRotina)
        {
            this.codigoOperador = codigoOperador;
            this.codigoRotina = codigoRotina;
        }

        public override string prepararRequisicaoParaEnvio()
        {
            return String.Format(REQUISICAO, codigoOperador, codigoRotina);
        }

        protected override IResposta criarResposta()
        {
            return new RespostaAcesso();
        }
    }
}
