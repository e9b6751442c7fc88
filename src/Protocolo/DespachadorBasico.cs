using System;

namespace Protocolo
{
    /// <summary>
    /// Despachador básico de requisições para o servidor
    /// </summary>
    public abstract class DespachadorBasico : IDespachador
    {

        protected Configuracao configuracao;


        /// <summary>
        /// Setting the configuration immediately runs configurar, which in the socket dispatcher
        /// opens the connection.
        /// </summary>
        public void atribuirConfiguracoes(Configuracao configuracao)
        {
            this.configuracao = configuracao;
            configurar();
        }

        /// <summary>
        /// Configura o despachador
        /// </summary>
        protected virtual void configurar()
        {
            // A zero port or empty server name is treated as unconfigured.
            if (configuracao.Porta == 0 || configuracao.Servidor.Equals(""))
                throw new Exception("Configurações não definidas");
        }

        /// <summary>
        /// Monta a requisição e a envia para o servidor, retornando a resposta do mesmo
        /// </summary>
        /// <param name="requisicao"></param>
        /// <returns></returns>
        public IResposta despachar(IRequisicao requisicao)
        {
            // Time covers both sending and waiting for the reply, not just parsing.
            DateTime inicio = System.DateTime.Now;
            string dados = requisicao.prepararRequisicaoParaEnvio();
            string resposta = enviarDados(dados);
            TimeSpan tempoExecucao = System.DateTime.Now.Subtract(inicio);
            return requisicao.gerarResposta(resposta, tempoExecucao);
        }

        protected abstract string enviarDados(string requisicao);
    }
}
