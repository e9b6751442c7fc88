using System;

namespace Protocolo
{
    //Usado na rotina de Ajuste quebra da avaria
    public class RespostaListagemTipoAjusteQuebra : RespostaBasica
    {
        private string[] tipos;

        public string[] Tipos
        {
            get { return tipos; }
        }

        /// <summary>
        /// After base parsing, every pipe-delimited field after the first becomes an entry of
        /// Tipos.
        /// </summary>
        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);

            string[] s = resposta.Split('|');
            // For example, "a|b|c" yields Tipos {b, c}; a reply with a single field leaves Tipos
            // null.
            if (s.Length > 1)
            {
                this.tipos = new string[s.Length - 1];
                for (int i = 1; i <= s.Length - 1; i++)
                {
                    this.tipos[i - 1] = s[i];
                }
            }
        }
    }
}
