using System;
using System.Net.Sockets;
using System.Text;

namespace Protocolo
{
    /// <summary>
    /// Despachador que utiliza Socket para comunicação com o servidor
    /// </summary>
    public class DespachadorSocket : DespachadorBasico
    {

        private TcpClient conexao;


        /// <summary>
        /// Configura o utilitaro de comunicação, abrindo conexão com o servidor
        /// </summary>
        protected override void configurar()
        {
            base.configurar();
            try
            {
                conexao = new TcpClient();
                // Each call replaces the previous client without closing it.
                conexao.Connect(configuracao.Servidor, configuracao.Porta);
            }
            catch (Exception ex)
            {
                throw new Exception("Nao foi possivel estabelecer a conexão com o servidor: " + ex.Message);
            }
        }
        
        /// <summary>
        /// Enviar os dados e retorna a resposta
        /// </summary>
        /// <param name="requisicao">Informação para o servidor</param>
        /// <returns>Resposta</returns>
        protected override string enviarDados(string requisicao)
        {
            // Requests are terminated by CRLF; the server is expected to reply with a
            // CRLF-terminated line too.
            byte[] dados = Encoding.UTF8.GetBytes(requisicao + "\r\n");
            byte[] resposta = new byte[1048576];

            try
            {
                conexao.Client.Send(dados, dados.Length, SocketFlags.None);
            }
            catch
            {
                // On a send failure the connection is reopened once and the send retried; a second
                // failure propagates.
                configurar();
                conexao.Client.Send(dados, dados.Length, SocketFlags.None);
            }
			
            // A long reply arrives in several pieces, so reading goes on until the reply's CRLF
            // has arrived or the server closes the connection.
            int qtd = 0;
            int lidos;
            do
            {
                lidos = conexao.Client.Receive(resposta, qtd, resposta.Length - qtd, SocketFlags.None);
                qtd += lidos;
            }
            while (lidos > 0 && !(qtd >= 2 && resposta[qtd - 2] == '\r' && resposta[qtd - 1] == '\n'));
            string retorno = Encoding.UTF8.GetString(resposta, 0, qtd);

            if (!retorno.Equals(String.Empty))
            {
                // Strips the trailing CRLF; if the reply has none, LastIndexOf returns -1 and
                // Substring throws.
                return retorno.Substring(0, retorno.LastIndexOf("\r\n"));
            }

            return "";
        }
    }
}
