/*
 * Builds a pipe-separated request line that starts with 37 and carries the store, order and
 * operator codes followed by the entries. It expects a plain RespostaBasica reply, not a subclass
 * with extra fields.
 */
using System;
namespace  Protocolo
{
    public class RequisicaoEncerrarConferenciaPedidoVenda : RequisicaoBasica
    {
        private static string REQUISICAO="37|{0}|{1}|{2}|{3}";
        private string codigoLoja;
        private string codigoPedido;
        private string codigoOperador;
        private Tipos.Digitacoes digitacoes;

        public RequisicaoEncerrarConferenciaPedidoVenda(string codigoLoja,string codigoPedido,string codigoOperador,Tipos.Digitacoes digitacoes)
        {
            this.codigoLoja=codigoLoja;
            this.codigoPedido=codigoPedido;
            this.codigoOperador=codigoOperador;
            this.digitacoes=digitacoes;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaBasica();
        }
        public override string prepararRequisicaoParaEnvio ()
        {
            // digitacoes is written through its ToString, so that type's override decides how the
            // entries look in the fourth field.
            return String.Format(REQUISICAO,codigoLoja,codigoPedido,codigoOperador,digitacoes.ToString());
        }
    }
}
