/*
 * Builds request code 44, carrying the store, the operator and the entries serialized by
 * Digitacoes.ToString as one field, and reads the reply as RespostaRequisicaoAbastecimento.
 */
namespace Protocolo
{
	public class RequisicaoRequisicaoAbastecimento : RequisicaoBasica
	{
		private const string REQUISICAO = "44|{0}|{1}|{2}";
		private string codigoLoja;
		private string codigoOperador;
		private Tipos.Digitacoes digitacoes;

		public RequisicaoRequisicaoAbastecimento(string codigoLoja, string codigoOperador, Tipos.Digitacoes digitacao)
		{
			this.codigoLoja = codigoLoja;
			this.codigoOperador = codigoOperador;
			digitacoes = digitacao;
		}

		protected override IResposta criarResposta()
		{
			return new RespostaRequisicaoAbastecimento();
		}

		public override string prepararRequisicaoParaEnvio()
		{
			return string.Format(REQUISICAO, this.codigoLoja, this.codigoOperador, digitacoes.ToString());
		}
	}
}
