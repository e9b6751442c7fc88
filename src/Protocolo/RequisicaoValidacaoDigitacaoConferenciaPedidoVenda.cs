/*
 * Builds request code 40, which sends the store, the order code and the counted entries of a sale
 * order conference, and reads the reply as RespostaValidacaoDigitacaoConferenciaPedidoVenda.
 */
namespace Protocolo
{
	public class RequisicaoValidacaoDigitacaoConferenciaPedidoVenda : RequisicaoBasica
	{
		private const string REQUISICAO = "40|{0}|{1}|{2}";
		private string codigoLoja;
		private string codigoPedido;
		private Tipos.Digitacoes digitacoes;

		public RequisicaoValidacaoDigitacaoConferenciaPedidoVenda(string codigoLoja, string codigoPedido, Tipos.Digitacoes digitacoes)
		{
			this.codigoLoja = codigoLoja;
			this.codigoPedido = codigoPedido;
			this.digitacoes = digitacoes;
		}

		protected override IResposta criarResposta()
		{
			return new RespostaValidacaoDigitacaoConferenciaPedidoVenda();
		}

		public override string prepararRequisicaoParaEnvio()
		{
			// All entries share one field, for example "40|store|order|A:2;B:1.5", so only the ':'
			// and ';' separators divide them.
			return string.Format(REQUISICAO, this.codigoLoja, this.codigoPedido, this.digitacoes.ToString());
		}
	}
}
