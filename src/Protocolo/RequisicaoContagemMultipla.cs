/*
 * Holds the six values of a multiple count and writes them as a pipe-separated message tagged 6,
 * in constructor order. criarResposta supplies a plain RespostaBasica.
 */
namespace Protocolo
{
    /// <summary>
    /// Requisição de contagem múltipla
    /// </summary>
    public class RequisicaoContagemMultipla : RequisicaoBasica
    {
        #region Atributos privados
        /// <summary>
        /// Layout da requisição
        /// </summary>
        private const string REQUISICAO = "6|{0}|{1}|{2}|{3}|{4}|{5}";
        private string codigoInventario;
        private int contagem;
        private string lote;
        private string codigoProduto;
        private double quantidade;
        private string codigoOperador;

        #endregion Atributos privados

        #region Construtores

        /// <summary>
        /// Instância da requisição
        /// </summary>
        /// <param name="codigoInventario">Inventário</param>
        /// <param name="contagem">Contagem (1 ou 2)</param>
        /// <param name="codigoProduto">Produto</param>
        /// <param name="quantidade">Quantidade</param>
        /// <param name="codigoOperador">Operador</param>
        public RequisicaoContagemMultipla(string codigoInventario, int contagem, string lote,
            string codigoProduto, double quantidade, string codigoOperador)
        {
            this.codigoInventario = codigoInventario;
            this.contagem = contagem;
            this.lote = lote;
            this.codigoProduto = codigoProduto;
            this.quantidade = quantidade;
            this.codigoOperador = codigoOperador;
        }

        #endregion Construtores

        #region Métodos protegidos

        protected override IResposta criarResposta()
        {
            return new RespostaBasica();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            // string.Format uses the current culture, so the double quantity depends on it. For
            // example, ("INV1", 2, "L7", "789", 2.5, "OP3") gives "6|INV1|2|L7|789|2.5|OP3" with a
            // dot-decimal culture, and "...|2,5|OP3" under pt-BR.
            return string.Format(REQUISICAO, codigoInventario, contagem, lote, codigoProduto, quantidade, codigoOperador);
        }

        #endregion Métodos protegidos
    }
}
