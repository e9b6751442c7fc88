using System;

namespace Protocolo
{
	public class RequisicaoConfiguracaoInventario : RequisicaoBasica
	{
		/// <summary>
		/// Message 3: the inventory code is the only field after the code.
		/// </summary>
		private const string REQUISICAO = "3|{0}";

		private string codigoInventario;

		public RequisicaoConfiguracaoInventario(string codigoInventario)
		{
			this.codigoInventario = codigoInventario;
		}

		protected override IResposta criarResposta()
		{
			return new RespostaConfiguracaoInventario();
		}

		public override string prepararRequisicaoParaEnvio()
		{
			return String.Format(RequisicaoConfiguracaoInventario.REQUISICAO, this.codigoInventario);
		}
	}
}
