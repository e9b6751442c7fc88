/*
 * Stand-in for the back-office server that the handheld client talks to (see ../../README.md).
 * It listens on 127.0.0.1, reads one CRLF-terminated UTF-8 line per request (code|field|field…)
 * and writes each reply whole, with its CRLF, as the client's Protocolo code expects. Its world
 * comes from dados.txt beside it (Mundo.cs) and what the requests change is kept in memory.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Servidor
{
    public class Servidor
    {
        private readonly TcpListener ouvinte;
        private readonly Mundo mundo;

        public Servidor(string arquivoDados, int porta)
        {
            mundo = new Mundo(arquivoDados);
            ouvinte = new TcpListener(IPAddress.Loopback, porta);
        }

        public int Porta
        {
            get { return ((IPEndPoint)ouvinte.LocalEndpoint).Port; }
        }

        public void Iniciar()
        {
            ouvinte.Start();
            new Thread(aceitar) { IsBackground = true }.Start();
        }

        public void Parar()
        {
            ouvinte.Stop();
        }

        private void aceitar()
        {
            try
            {
                while (true)
                {
                    TcpClient cliente = ouvinte.AcceptTcpClient();
                    new Thread(() => atender(cliente)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // Stopped before the next accept began.
            }
        }

        private void atender(TcpClient cliente)
        {
            using (cliente)
            {
                try
                {
                    NetworkStream fluxo = cliente.GetStream();
                    StreamReader leitor = new StreamReader(fluxo, new UTF8Encoding(false));
                    string linha;
                    while ((linha = leitor.ReadLine()) != null)
                    {
                        byte[] resposta = Encoding.UTF8.GetBytes(mundo.Responder(linha) + "\r\n");
                        fluxo.Write(resposta, 0, resposta.Length);
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        public static void Main(string[] args)
        {
            int porta = args.Length > 0 ? int.Parse(args[0]) : 1234;
            string arquivo = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados.txt");
            Servidor servidor = new Servidor(arquivo, porta);
            servidor.Iniciar();
            Console.WriteLine("Servidor substituto em 127.0.0.1:" + servidor.Porta + " (" + arquivo + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
