/*
 * Parses the part common to every server reply: fields separated by '|', where the first is the
 * status and, on failure, the second carries the error text. Subclasses call this first and then
 * read their own fields from the same string.
 */
using System;
using Utils;

namespace Protocolo
{
    /// <summary>
    /// Resposta de uma requisição, todas as respostas devem implementar esta classe
    /// </summary>
    public class RespostaBasica : IResposta
    {
        private bool sucesso;
        private string mensagemErro;
        private TimeSpan tempoExecucao;


        public TimeSpan TempoExecucao
        {
            get
            {
                return this.tempoExecucao;
            }
            set
            {
                this.tempoExecucao = value;
            }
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

        public virtual void traduzir(string resposta)
        {

            // A null or empty reply raises an exception, which the form handlers catch and show.
            if (string.IsNullOrEmpty(resposta))
            {
                throw new Exception("Resposta inválida");
            }

            string[] retorno = resposta.Split('|');

            if (retorno.Length < 1)
            {
                throw new Exception("Tamanho da resposta invalido");
            }

            // Only the exact text "OK" counts as success. For "ERRO|Produto inválido", Sucesso is
            // false and MensagemErro becomes "Produto inválido".
            sucesso = retorno[0].Equals("OK");

            if (sucesso == false)
            {
                mensagemErro = retorno[1];
            }
        }
    }
}
