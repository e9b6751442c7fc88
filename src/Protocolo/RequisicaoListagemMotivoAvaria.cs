/*
 * A parameterless request: its payload is always the fixed text "42|", and criarResposta supplies
 * a RespostaListagemMotivoAvaria.
 */
namespace Protocolo
{
    public class RequisicaoListagemMotivoAvaria : RequisicaoBasica
    {
        #region Atributos estáticos

        private const string REQUISICAO = "42|";

        #endregion Atributos estáticos

        #region Métodos protegidos

        protected override IResposta criarResposta()
        {
            return new RespostaListagemMotivoAvaria();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            return REQUISICAO;
        }

        #endregion Métodos protegidos
    }
}
