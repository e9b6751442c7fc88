/*
 * Holds store, sector, type, operator and a Digitacoes collection, and writes them as a message
 * tagged 30. criarResposta supplies a plain RespostaBasica.
 */
namespace Protocolo
{
    public class ResquisicaoEncerrarRequisicaoConsumo : RequisicaoBasica
    {
        #region Atributos privados

        /// <summary>
        /// Layout da requisição
        /// </summary>
        private const string REQUISICAO = "30|{0}|{1}|{2}|{3}|{4}";
        private string codigoLoja;
        private string codigoSetor;
        private string codigoTipo;
        private string codigoOperador;
        private Tipos.Digitacoes digitacoes;

        #endregion Atributos privados

        #region Construtores

        public ResquisicaoEncerrarRequisicaoConsumo(string codigoLoja, string codigoSetor, string codigoTipo, string codigoOperador, Tipos.Digitacoes digitacoes)
        {
            this.codigoLoja = codigoLoja;
            this.codigoSetor = codigoSetor;
            this.codigoTipo = codigoTipo;
            this.codigoOperador = codigoOperador;
            this.digitacoes = digitacoes;
        }

        #endregion Construtores

        #region Métodos protegidos

        protected override IResposta criarResposta()
        {
            return new RespostaBasica();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            // For example, ("1", "S2", "T3", "OP4", d) gives "30|1|S2|T3|OP4|" followed by
            // d.ToString(). digitacoes must be non-null, because ToString() is called on it.
            return string.Format(REQUISICAO, codigoLoja, codigoSetor, codigoTipo, codigoOperador, digitacoes.ToString());
        }

        #endregion Métodos protegidos
    }
}
