/*
 * Request code 28 with no parameters, answered by a RespostaListagemSetores.
 */
namespace Protocolo
{
	public class RequisicaoListagemSetores : RequisicaoBasica
	{
		private static string REQUISICAO = "28|";

		protected override IResposta criarResposta()
		{
			return new RespostaListagemSetores();
		}

		public override string prepararRequisicaoParaEnvio()
		{
			return REQUISICAO;
		}
	}
}
