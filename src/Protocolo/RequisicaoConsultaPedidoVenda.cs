/*
 * Builds the text of request 33 from codigoLoja and codigoPedido joined by pipes, e.g. 1 and 500
 * give 33|1|500. The values are inserted as given, and criarResposta supplies a RespostaBasica.
 */
using System;

namespace Protocolo
{
	public class RequisicaoConsultaPedidoVenda : RequisicaoBasica
	{
		private static string REQUISICAO = "33|{0}|{1}";

		private string codigoLoja;
        private string codigoPedido;

		public RequisicaoConsultaPedidoVenda(string codigoLoja, string codigoPedido)
		{
			this.codigoLoja = codigoLoja;
            this.codigoPedido = codigoPedido;
		}

		protected override IResposta criarResposta()
		{
			return new RespostaBasica();
		}

		public override string prepararRequisicaoParaEnvio()
		{
			return String.Format(REQUISICAO, this.codigoLoja, this.codigoPedido);
		}	}
}
