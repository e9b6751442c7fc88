/*
 * Turns a reply into an array of sector names. After base parsing, every pipe-separated field
 * after the first is copied in order, so "x|A|B" yields {A, B}. With no pipe in the reply, Setores
 * stays null.
 */
using System;

namespace Protocolo
{
    public class RespostaListagemSetores : RespostaBasica
    {
        String[] setores;

        public String[] Setores
        {
            get { return setores; }
        }

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);
            
            String[] respostaDividida = resposta.Split('|');

            if (respostaDividida.Length > 1)
            {
                setores = new string[respostaDividida.Length - 1];

                for (int i = 1; i <= respostaDividida.Length - 1; i++)
                {
                    setores[i - 1] = respostaDividida[i];
                }
            }
        }
    }

}
