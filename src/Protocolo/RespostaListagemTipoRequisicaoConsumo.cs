/*
 * Reads the consumption request types from a reply: every field after the status becomes one entry
 * of Tipos, kept in the order received.
 */
using System;
using Utils;


namespace Protocolo
{

    /// <summary>
    /// Resposta da requisição que solicita a listagem de tipos de requisições de consumo
    /// </summary>
    public class RespostaListagemTipoRequisicaoConsumo : RespostaBasica
    {

        private string[] tipos;


        public string[] Tipos
        {
            get
            {
                return this.tipos;
            }
        }

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);

            string[] retorno = resposta.Split('|');

            if (retorno.Length > 1)
            {
                // The array is sized to the field count minus the status, so "OK|A|B|C" yields
                // three types. With only the status, Tipos keeps its previous value.
                tipos = new string[retorno.Length - 1];

                for (int i = 1; i <= retorno.Length - 1; i++)
                {
                    tipos[i - 1] = retorno[i];
                }
            }

        }

    }
}
