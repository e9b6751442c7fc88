/*
 * Builds a pipe-separated request line that starts with 10 and carries the conference id and type,
 * and pairs it with a RespostaConsultaConferencia that parses the reply.
 */
using System;
namespace Protocolo
{
    public class RequisicaoConsultaConferencia:RequisicaoBasica
    {
        private const string REQUISICAO="10|{0}|{1}";
        private string idConferencia;
        private string tipo;

        public RequisicaoConsultaConferencia(string idConferencia,string tipo)
        {
            this.idConferencia=idConferencia;
            this.tipo=tipo;
        }
                protected override IResposta criarResposta()
        {
            return new RespostaConsultaConferencia();
        }
        public override string prepararRequisicaoParaEnvio ()
        {
            // Values go into the template as they are, so a null id gives an empty field.
            return String.Format(REQUISICAO,idConferencia,tipo);
        }
    }
}
