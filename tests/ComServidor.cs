using System;
using System.IO;
using Protocolo;
using Xunit;

// ProtocoloHelper keeps one shared dispatcher, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Coletor.Tests
{
    /// <summary>
    /// Starts a fresh stand-in server with the shipped data file on a free loopback port and
    /// points the client at it, as the settings screen does.
    /// </summary>
    public abstract class ComServidor : IDisposable
    {
        private readonly Servidor.Servidor servidor;

        protected ComServidor()
        {
            servidor = new Servidor.Servidor(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados.txt"), 0);
            servidor.Iniciar();
            ProtocoloHelper.definirConfiguracao(new Configuracao("127.0.0.1", servidor.Porta));
        }

        protected static Tipos.Digitacoes Entradas(params object[] codigoEQuantidade)
        {
            Tipos.Digitacoes digitacoes = new Tipos.Digitacoes();
            for (int i = 0; i < codigoEQuantidade.Length; i += 2)
            {
                digitacoes.Add(new Tipos.Digitacao((string)codigoEQuantidade[i], Convert.ToDouble(codigoEQuantidade[i + 1])));
            }
            return digitacoes;
        }

        protected static double Saldo(string loja, string local, string produto)
        {
            RespostaConsultaEstoque resposta = ProtocoloHelper.consultarEstoque(loja, local, produto);
            Assert.True(resposta.Sucesso, resposta.MensagemErro);
            return resposta.Saldo;
        }

        public virtual void Dispose()
        {
            servidor.Parar();
        }
    }
}
