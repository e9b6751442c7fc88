/*
 * Collects damage reasons from the reply: every field after the first becomes an entry of
 * MotivosAvarias, whatever the value of Sucesso.
 */
using System;

namespace Protocolo
{
    public class RespostaListagemMotivoAvaria : RespostaBasica
    {
        private String[] motivosAvarias;

        public String[] MotivosAvarias
        {
            get { return motivosAvarias; }
        }

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);

            String[] respostas = resposta.Split('|');

            // A reply without a pipe leaves MotivosAvarias null; "x|Quebra|Vencido" gives two
            // entries.
            if (respostas.Length > 1)
            {

                this.motivosAvarias = new String[respostas.Length - 1];

                for (int i = 1; i < respostas.Length; i++)
                {
                    motivosAvarias[i - 1] = respostas[i];
                }
            }
        }
    }
}
