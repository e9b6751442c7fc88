/*
 * Parses the inventory configuration reply into an inventory code, a store code and two yes/no
 * flags. The base translation runs first, and the pipe-separated fields are read only when Sucesso
 * is true after it.
 */
using System;

namespace Protocolo
{
    public class RespostaConfiguracaoInventario : RespostaBasica
    {
        private String codigoInventario;
        private bool multiplasContagens;
        private bool solicitaLotes;
        private String codigoLoja;

        public String CodigoInventario
        {
            get { return codigoInventario; }
            set { codigoInventario = value; }
        }

        public bool MultiplasContagens
        {
            get { return multiplasContagens; }
            set { multiplasContagens = value; }
        }

        public bool SolicitaLotes
        {
            get { return solicitaLotes; }
            set { solicitaLotes = value; }
        }

        public String CodigoLoja
        {
            get { return codigoLoja; }
            set { codigoLoja = value; }
        }

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);

            if (Sucesso)
            {
                // Field 0 is skipped and fields 1 to 4 are read; "x|INV1|S|N|03" gives inventory
                // INV1, multiple counts on, lots off and store 03.
                String[] respostas = resposta.Split('|');

                this.codigoInventario = respostas[1];
                // A flag is true only for an exact uppercase "S"; "s", "N" and empty text all read
                // as false.
                this.multiplasContagens = respostas[2].Equals("S");
                this.solicitaLotes = respostas[3].Equals("S");
                this.codigoLoja = respostas[4];
                
            }

           
        }
    }
}
