/*
 * Builds the stock query request by formatting the store, location and product codes in that order
 * into a pipe-delimited line led by 38; the reply is parsed as RespostaConsultaEstoque.
 */
namespace Protocolo
{
    public class RequisicaoConsultaEstoque : RequisicaoBasica
    {
        private const string REQUISICAO = "38|{0}|{1}|{2}";
        private string codigoLoja;
        private string codigoLocal;
        private string codigoProduto;

        public RequisicaoConsultaEstoque(string codigoLoja, string codigoLocal, string codigoProduto)
        {
            this.codigoLoja = codigoLoja;
            this.codigoLocal = codigoLocal;
            this.codigoProduto = codigoProduto;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaConsultaEstoque();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            // Values go in unchecked, so an empty location gives an empty field between two pipes.
            return string.Format(REQUISICAO, this.codigoLoja, this.codigoLocal, this.codigoProduto);
        }
    }
}
