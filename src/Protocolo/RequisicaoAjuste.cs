/*
 * Builds request code 18 from store, location, type, operator, product and quantity joined by
 * pipes, and reads the reply as a RespostaBasica with its success flag and error message.
 */
namespace Protocolo
{
	using Configuracoes;
	using Tipos;

	public class RequisicaoAjuste : RequisicaoBasica
	{
		private const string REQUISICAO = "18|{0}|{1}|{2}|{3}|{4}|{5}";
		private string codigoLoja;
		private string codigoLocal;
		private string codigoTipo;
		private string codigoOperador;
		private string codigoProduto;
		private double quantidade;

		public RequisicaoAjuste(string codigoLoja, string codigoLocal, string codigoTipo, string codigoOperador, string codigoProduto, double quantidade)
		{
			this.codigoLoja = codigoLoja;
			this.codigoLocal = codigoLocal;
			this.codigoTipo = codigoTipo;
			this.codigoOperador = codigoOperador;
			this.codigoProduto = codigoProduto;
			this.quantidade = quantidade;
		}

		protected override IResposta criarResposta()
		{
			return new RespostaBasica();
		}

		public override string prepararRequisicaoParaEnvio()
		{
			// The double quantity is formatted with the current culture, so 2.5 may be written as
			// "2,5".
			return string.Format(REQUISICAO, this.codigoLoja, this.codigoLocal, this.codigoTipo, this.codigoOperador, this.codigoProduto, this.quantidade);
		}
	}
}
