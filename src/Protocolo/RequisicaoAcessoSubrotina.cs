/*
 * Builds request code 45, carrying the operator, routine and subroutine name as pipe-separated
 * fields, and pairs it with RespostaAcessoSubrotina to read the reply.
 */
namespace Protocolo
{
	public class RequisicaoAcessoSubrotina : RequisicaoBasica
	{
		private const string REQUISICAO = "45|{0}|{1}|{2}";
		private string codigoOperador;
		private string codigoRotina;
		private string nomeSubrotina;

		public RequisicaoAcessoSubrotina(string codigoOperador, string codigoRotina, string nomeSubrotina)
		{
			this.codigoOperador = codigoOperador;
			this.codigoRotina = codigoRotina;
			this.nomeSubrotina = nomeSubrotina;
		}

		public override string prepararRequisicaoParaEnvio()
		{
			return string.Format(REQUISICAO, this.codigoOperador, this.codigoRotina, this.nomeSubrotina);
		}

		protected override IResposta criarResposta()
		{
			return new RespostaAcessoSubrotina();
		}
	}
}
