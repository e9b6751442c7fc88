/*
 * Builds the store listing request as "15|" followed by the employee code; the reply is parsed as
 * RespostaListagemLojas.
 */
namespace Protocolo
{
    public class RequisicaoListagemLojas : RequisicaoBasica
    {
        private static string REQUISICAO = "15|{0}";
        private string codigoFuncionario;

        public RequisicaoListagemLojas(string codigoFuncionario)
        {
            this.codigoFuncionario = codigoFuncionario;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaListagemLojas();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            return string.Format(REQUISICAO, codigoFuncionario);
        }
    }
}
