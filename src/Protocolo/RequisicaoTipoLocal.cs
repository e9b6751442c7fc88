/*
 * Builds request 43 from codigoLoja and codigoLocal joined by pipes, e.g. 3 and A1 give 43|3|A1.
 * The values are inserted unchanged, and criarResposta supplies a RespostaTipoLocal.
 */
using System;

namespace Protocolo
{
	class RequisicaoTipoLocal : RequisicaoBasica
	{
		private static string REQUISICAO = "43|{0}|{1}";

		private string codigoLoja;
		private string codigoLocal;

		public RequisicaoTipoLocal(string codigoLoja, string codigoLocal)
		{
			this.codigoLoja = codigoLoja;
			this.codigoLocal = codigoLocal;
		}

		protected override IResposta criarResposta()
		{
			return new RespostaTipoLocal();
		}

		public override string prepararRequisicaoParaEnvio()
		{
			return String.Format(REQUISICAO, this.codigoLoja, this.codigoLocal);
		}	}
}
