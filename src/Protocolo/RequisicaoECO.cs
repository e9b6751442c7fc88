/*
 * Echo request: the fixed text "1|", with its reply read as a RespostaECO.
 */
namespace Protocolo
{
    public class RequisicaoECO : RequisicaoBasica
    {
        protected override IResposta criarResposta()
        {
            return new RespostaECO();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            return "1|";
        }
    }
}
