/*
 * Holds a product code, store code and unit type, formats them into a pipe-separated message
 * tagged 9, and provides an empty RespostaConsultaProduto through criarResposta.
 */
namespace Protocolo
{
    /// <summary>
    /// Requisição de consulta de Produto
    /// </summary>
    public class RequisicaoConsultaProduto : RequisicaoBasica
    {
        #region Atributos privados
        /// <summary>
        /// Layout da requisição
        /// </summary>
        private const string REQUISICAO = "9|{0}|{1}|{2}";
        private string codigoProduto;
        private string codigoLoja;
        private string tipounidade;

        #endregion Atributos privados

        #region Construtores

        /// <summary>
        /// Instância da requisição
        /// </summary>
        /// <param name="codigoProduto">Produto</param>
        public RequisicaoConsultaProduto(string codigoProduto, string codigoLoja, string tipounidade)
        {
            this.codigoProduto = codigoProduto;
            this.codigoLoja = codigoLoja;
            this.tipounidade = tipounidade;
        }

        #endregion Construtores

        #region Métodos protegidos

        protected override IResposta criarResposta()
        {
            return new RespostaConsultaProduto();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            // For example, ("123", "1", "UN") gives "9|123|1|UN". Values are inserted as given,
            // and a null argument becomes an empty field because string.Format writes null as
            // empty text.
            return string.Format(REQUISICAO, codigoProduto, codigoLoja, tipounidade);
        }

        #endregion Métodos protegidos
    }
}
