/*
 * Holds a conference number and a checker code, formats them as a message tagged 13, and pairs it
 * with a plain RespostaBasica from criarResposta.
 */
namespace Protocolo
{
    /// <summary>
    /// Requisição de Encerramento de Contagem
    /// </summary>
    public class RequisicaoEncerrarContagem : RequisicaoBasica
    {
        #region Atributos privados

        /// <summary>
        /// Layout da requisição
        /// </summary>
        private const string REQUISICAO = "13|{0}|{1}";
        private long codigoConferencia;
        private string codigoConferente;

        #endregion Atributos privados

        #region Construtores

        /// <summary>
        /// Instância da requisição
        /// </summary>
        /// <param name="codigoConferencia">Conferência</param>
        /// <param name="codigoConferente">Conferente</param>
        public RequisicaoEncerrarContagem(long codigoConferencia, string codigoConferente)
        {
            this.codigoConferencia = codigoConferencia;
            this.codigoConferente = codigoConferente;
        }

        #endregion Construtores

        #region Métodos protegidos

        protected override IResposta criarResposta()
        {
            return new RespostaBasica();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            // For example, conference 10 and checker "C5" give "13|10|C5". A null checker leaves
            // the last field empty.
            return string.Format(REQUISICAO, codigoConferencia, codigoConferente);
        }

        #endregion Métodos protegidos
    }
}
