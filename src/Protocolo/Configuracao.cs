/*
 * Holds the server and port given to IDespachador.atribuirConfiguracoes. Because it is a struct,
 * every assignment copies it, so editing a copy leaves the original unchanged.
 */
using System;

namespace Protocolo
{
    public struct Configuracao
    {
        private String servidor;
        private int porta;

        public Configuracao(String servidor, int porta)
        {
            this.servidor = servidor;
            this.porta = porta;
        }

        public String Servidor
        {
            get { return servidor; }
            set { servidor = value; }
        }

        public int Porta
        {
            get { return porta; }
            set { porta = value; }
        }
    }
}
