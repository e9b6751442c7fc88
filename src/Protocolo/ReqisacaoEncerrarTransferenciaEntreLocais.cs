/*
 * Builds the request with code 27 that closes a transfer between locations. It joins store,
 * origin, destination, operator, the typed entries and the damage reason with pipes, and its reply
 * is read as a RespostaBasica.
 */
namespace Protocolo
{
    public class ReqisacaoEncerrarTransferenciaEntreLocais : RequisicaoBasica
    {
        private const string REQUISICAO = "27|{0}|{1}|{2}|{3}|{4}|{5}";

        private string codigoLoja;
        private string codigoLocalOrigem;
        private string codigoLocalDestino;
        private string codigoOperador;
        Tipos.Digitacoes digitacoes;
        private string motivoAvaria;

        public ReqisacaoEncerrarTransferenciaEntreLocais(string codigoLoja, string codigoLocalOrigem, string codigoLocalDestino, string codigoOperador, Tipos.Digitacoes digitacoes, string motivoAvaria)
        {
            this.codigoLoja = codigoLoja;
            this.codigoLocalOrigem = codigoLocalOrigem;
            this.codigoLocalDestino = codigoLocalDestino;
            this.codigoOperador = codigoOperador;
            this.digitacoes = digitacoes;
            this.motivoAvaria = motivoAvaria;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaBasica();
        }

        public override string prepararRequisicaoParaEnvio()
        {
            // The typed entries are sent as whatever their ToString produces; the other fields go
            // as they are, with no escaping of any pipe inside them.
            return string.Format(REQUISICAO, this.codigoLoja, this.codigoLocalOrigem, this.codigoLocalDestino, this.codigoOperador, this.digitacoes.ToString(), this.motivoAvaria);
        }
    }
}
