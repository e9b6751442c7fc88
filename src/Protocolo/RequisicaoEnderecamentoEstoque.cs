/*
 * Builds the pipe-delimited address lookup request for one store and product, and pairs it with
 * the response type that parses the address list.
 */
using Utils;

namespace Protocolo
{
    /// <summary>
    /// Requisição de consulta de endereços de um determinado produto
    /// </summary>
    public class RequisicaoEnderecamentoEstoque : RequisicaoBasica
    {

        //41: Endereçamento
        private const string REQUISICAO = "41|{0}|{1}";

        private string codigoLoja;
        private string codigoProduto;

        public RequisicaoEnderecamentoEstoque(string codigoLoja,string codigoProduto)
        {
            this.codigoLoja = codigoLoja;
            this.codigoProduto = codigoProduto;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaEnderecamentoEstoque();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            // Store "000123" and product "789" give "41|000123|789".
            return string.Format(REQUISICAO, codigoLoja, codigoProduto);
        }
    }
}
