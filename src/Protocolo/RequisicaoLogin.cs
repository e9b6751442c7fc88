/*
 * Builds request 22 from codigoOperador and senha joined by pipes, e.g. 7 and abc give 22|7|abc.
 * The values are inserted unchanged, and criarResposta supplies a RespostaLogin.
 */
using System;

namespace Protocolo
{
	public class RequisicaoLogin : RequisicaoBasica
	{
		private const string REQUISICAO = "22|{0}|{1}";

		private string codigoOperador;
		private string senha;

		public RequisicaoLogin(string codigoOperador, string senha)
		{
			this.codigoOperador = codigoOperador;
			this.senha = senha;
		}

		protected override IResposta criarResposta()
		{
			return new RespostaLogin();
		}

		public override string prepararRequisicaoParaEnvio()
		{
			return String.Format(RequisicaoLogin.REQUISICAO, this.codigoOperador, this.senha);
		}
	}
}
