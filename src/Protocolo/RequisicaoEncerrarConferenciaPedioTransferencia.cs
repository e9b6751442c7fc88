/*
 * Builds a pipe-separated request carrying a store code, an order code, an operator code and the
 * serialized entries, and pairs it with a plain RespostaBasica as the reply type.
 */
using Tipos;

namespace Protocolo
{
    public class RequisicaoEncerrarConferenciaPedioTransferencia : RequisicaoBasica
    {
        private string codigoLoja;
        private string codigoPedido;
        private string codigoOperador;
        private Tipos.Digitacoes digitacoes;

        public RequisicaoEncerrarConferenciaPedioTransferencia(string codigoLoja, string codigoPedido, string codigoOperador, Tipos.Digitacoes digitacoes)
        {
            this.codigoLoja = codigoLoja;
            this.codigoPedido = codigoPedido;
            this.codigoOperador = codigoOperador;
            this.digitacoes = digitacoes;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaBasica();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            // The entries go into the last field through Digitacoes.ToString, so the text of that
            // field depends on how that type formats itself.
            return string.Format(REQUISICAO, this.codigoLoja, this.codigoPedido, this.codigoOperador, this.digitacoes.ToString());
        }
        
        private static string REQUISICAO = "36|{0}|{1}|{2}|{3}";
    }
}
