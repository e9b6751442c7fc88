/*
 * Holds one conference number and formats it as a message tagged 14. criarResposta supplies a
 * plain RespostaBasica.
 */
using System;

namespace Protocolo
{
    public class RequisicaoDescartarContagemConferencia : RequisicaoBasica
    {
        #region Atributos privados

        /// <summary>
        /// Layout da requisição
        /// </summary>
        private const string REQUISICAO = "14|{0}";
        private long codigoConferencia;

        #endregion Atributos privados

        #region Construtores

        public RequisicaoDescartarContagemConferencia(long codigoConferencia)
        {
            this.codigoConferencia = codigoConferencia;
        }

        #endregion Construtores

        #region Métodos protegidos

        protected override IResposta criarResposta()
        {
            return new RespostaBasica();
        }

        public override String prepararRequisicaoParaEnvio()
        {
            // The long is written in decimal digits. For example, conference 42 becomes "14|42".
            return String.Format(REQUISICAO, this.codigoConferencia);
        }

        #endregion Métodos protegidos
    }
}
