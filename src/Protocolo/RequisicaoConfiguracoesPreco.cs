/*
 * Request code 19 takes no parameters; its reply carries the price names and price count used by
 * the price check form.
 */
namespace Protocolo
{
    public class RequisicaoConfiguracoesPreco : RequisicaoBasica
    {
        private const string REQUISICAO = "19|";

        public RequisicaoConfiguracoesPreco()
        {
        }

        protected override IResposta criarResposta()
        {
            return new RespostaConfiguracoesPreco();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            return RequisicaoConfiguracoesPreco.REQUISICAO;
        }
    }
}
