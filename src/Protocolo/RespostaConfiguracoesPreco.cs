/*
 * Parses the price settings reply into three price names, each cut to at most ten characters, and
 * the number of prices in use. The base translation runs first, and the fields are read only when
 * Sucesso is true after it.
 */
using System;

namespace Protocolo
{
    public class RespostaConfiguracoesPreco : RespostaBasica
    {
        private String nomePreco1;
        private String nomePreco2;
        private String nomePreco3;
        private int numeroDePrecos;

        public String NomePreco1
        {
            get { return nomePreco1; }
            set { nomePreco1 = value; }
        }

        public String NomePreco2
        {
            get { return nomePreco2; }
            set { nomePreco2 = value; }
        }

        public String NomePreco3
        {
            get { return nomePreco3; }
            set { nomePreco3 = value; }
        }

        public int NumeroDePrecos
        {
            get { return numeroDePrecos; }
            set { numeroDePrecos = value; }
        }

        /// <summary>
        /// Keeps the first ten characters, so "PrecoPromocional" (16 characters) becomes
        /// "PrecoPromo"; names of ten characters or fewer pass through unchanged.
        /// </summary>
        private String trucarNome(String nome)
        {
            if (nome.Length <= 10)
            {
                return nome;
            }
            else
            {
                return nome.Substring(0, 10);
            }
        }

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);

            // Fields are read only on success, which carries five; a failure carries its message.
            if (Sucesso)
            {
                String[] respostas = resposta.Split('|');

                NomePreco1 = respostas[1];
                NomePreco2 = respostas[2];
                NomePreco3 = respostas[3];

                NomePreco1 = trucarNome(NomePreco1);
                NomePreco2 = trucarNome(NomePreco2);
                NomePreco3 = trucarNome(NomePreco3);

                // Int16.Parse throws on non-numeric text or on values outside -32768 to 32767,
                // such as "40000"; the result is then widened to int.
                NumeroDePrecos = Int16.Parse(respostas[4]);
            }
        }
    }
}
