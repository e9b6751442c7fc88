/*
 * Base for every request. It creates the response object that will parse the server's reply, and
 * gerarResposta hands that object back stamped with the elapsed time when a dispatcher calls it.
 */
using System;


namespace Protocolo
{

    /// <summary>
    /// Classe básica para requisição. Toda e qualquer requisição enviada ao servidor deve estender esta classe.
    /// </summary>
    public abstract class RequisicaoBasica : IRequisicao
    {
        private bool sucesso;
        private string mensagemErro;
        private IResposta tratadorRespostas;

        protected abstract IResposta criarResposta();
        public abstract string prepararRequisicaoParaEnvio();


        /// <summary>
        /// Construtor da classe
        /// </summary>
        public RequisicaoBasica()
        {
            // criarResposta is called from the base constructor, before a subclass constructor
            // body runs, so overrides must not depend on subclass fields.
            tratadorRespostas = criarResposta();
        }

        public bool Sucesso
        {
            get
            {
                return this.sucesso;
            }
            set
            {
                this.sucesso = value;
            }
        }

        public string MensagemErro
        {
            get
            {
                return this.mensagemErro;
            }
            set
            {
                this.mensagemErro = value;
            }
        }


        public IResposta gerarResposta(string resposta, TimeSpan tempoExecucao)
        {
            // The same response object is filled on every call, so a request instance always
            // returns one reused result.
            tratadorRespostas.traduzir(resposta);
            tratadorRespostas.TempoExecucao = tempoExecucao;
            return tratadorRespostas;
        }
    }
}
