/*
 * A parameterless request: its payload is the static text "17|", and criarResposta supplies a
 * RespostaListagemTipoAjusteQuebra.
 */
namespace Protocolo
{
    public class RequisicaoListagemTipoAjusteQuebra : RequisicaoBasica
    {
        #region Atributos privados

        private static string REQUISICAO = "17|";

        #endregion Atributos privados

        #region Métodos protegidos

        protected override IResposta criarResposta()
        {
            return new RespostaListagemTipoAjusteQuebra();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            return REQUISICAO;
        }

        #endregion Métodos protegidos
    }
}
