/*
 * Builds a pipe-delimited request led by 11 from the conference id, checker, product, quantity and
 * expiry, in that order; the reply is parsed as a plain RespostaBasica.
 */
namespace Protocolo
{
    class RequisicaoContagemConferencia : RequisicaoBasica
    {
        private const string REQUISICAO = "11|{0}|{1}|{2}|{3}|{4}";

        private long codigoConferencia;
        private string codigoConferente;
        private string codigoProduto;
        private double quantidade;
        private string validade;

        public RequisicaoContagemConferencia(long codigoConferencia, string codigoConferente, string codigoProduto, double quantidade, string validade)
        {
            this.codigoConferencia = codigoConferencia;
            this.codigoConferente = codigoConferente;
            this.codigoProduto = codigoProduto;
            this.quantidade = quantidade;
            this.validade = validade;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaBasica();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            // string.Format uses the current culture, so a quantity of 1.5 becomes "1,5" under a
            // culture with a decimal comma.
            return string.Format(REQUISICAO, this.codigoConferencia, this.codigoConferente, this.codigoProduto, this.quantidade, this.validade);
        }

    }
}
