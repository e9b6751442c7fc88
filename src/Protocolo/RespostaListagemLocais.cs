/*
 * Turns a pipe-separated reply into the list of locations, dropping the first field, whatever the
 * value of Sucesso.
 */
using System;

namespace Protocolo
{
    public class RespostaListagemLocais : RespostaBasica
    {
        private String[] locais;

        public String[] Locais
        {
            get { return locais; }
        }

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);

            String[] respostas = resposta.Split('|');

            // A reply without a pipe leaves Locais null; "x|A|B" yields {"A", "B"}.
            if (respostas.Length > 1)
            {

                this.locais = new String[respostas.Length - 1];

                for (int i = 1; i < respostas.Length; i++)
                {
                    locais[i - 1] = respostas[i];
                }
            }
        }
    }
}
