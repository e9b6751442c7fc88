/*
 * Builds request code 14 from a conference id and a product code. For example, id 42 and product
 * "789" give "14|42|789"; the reply is read as RespostaConsultaProdutoConferencia.
 */
namespace Protocolo
{
    public class RequisicaoConsultaProdutoConferencia : RequisicaoBasica
    {
        private const string REQUISICAO = "14|{0}|{1}";

        private long idConferencia;
        private string codigoProduto;

        public RequisicaoConsultaProdutoConferencia(long idConferencia, string codigoProduto)
        {
            this.idConferencia = idConferencia;
            this.codigoProduto = codigoProduto;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaConsultaProdutoConferencia();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            return string.Format(RequisicaoConsultaProdutoConferencia.REQUISICAO, idConferencia, codigoProduto);
        }
    }
}
