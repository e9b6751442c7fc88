/*
 * Reads the store list from a reply: every field after the status becomes one entry of Lojas, in
 * the order received.
 */
using System;
using Utils;


namespace Protocolo
{

    /// <summary>
    /// Resposta da requisição que solicita a listagem de lojas
    /// </summary>
    public class RespostaListagemLojas : RespostaBasica
    {

        private string[] lojas;

        public string[] Lojas
        {
            get
            {
                return this.lojas;
            }
        }

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);

            string[] retorno = resposta.Split('|');

            // Runs whatever the status. "OK|L1|L2" gives {"L1", "L2"}, while a reply with only the
            // status leaves Lojas as it was, which is null on a new instance.
            if (retorno.Length > 1)
            {
                lojas = new string[retorno.Length - 1];

                for (int i = 1; i <= retorno.Length - 1; i++)
                {
                    lojas[i - 1] = retorno[i];
                }
            }

        }

    }
}
