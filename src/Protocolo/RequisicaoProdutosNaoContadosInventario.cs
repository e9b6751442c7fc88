/*
 * Builds request 31 from a single inventario value inserted unchanged, e.g. 12 gives 31|12.
 * criarResposta supplies a RespostaProdutosNaoContadosInventario for the reply.
 */
using System;

namespace Protocolo
{
	public class RequisicaoProdutosNaoContadosInventario : RequisicaoBasica
	{
		private const string REQUISICAO = "31|{0}";

		private string inventario;

		public RequisicaoProdutosNaoContadosInventario(string inventario)
		{
			this.inventario = inventario;
		}

		protected override IResposta criarResposta()
		{
			return new RespostaProdutosNaoContadosInventario();
		}

		public override string prepararRequisicaoParaEnvio()
		{
			return String.Format(RequisicaoProdutosNaoContadosInventario.REQUISICAO, this.inventario);
		}
	}
}
