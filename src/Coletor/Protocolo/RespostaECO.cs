/*
 * Reads the version from the second pipe-separated field of the reply after base parsing, whether
 * or not the base reports success.
 */
using System;

namespace Protocolo
{
    public class RespostaECO : RespostaBasica
    {
        private String versao;

        public String Versao
        {
            get { return versao; }
            set { versao = value; }
        }

        public override void traduzir(String resposta)
        {
            base.traduzir(resposta);

            String[] campos = resposta.Split('|');
            versao = campos[1];
        }
    }
}
