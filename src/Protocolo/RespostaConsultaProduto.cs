/*
 * Parses a product-query reply split on '|' once base.traduzir has set Sucesso. Fields 1 to 5 are
 * required and fill Descricao, Balanca, Quantidade, Fracionado and Unidade in that order. Fields 6
 * and 7, when present, add Codigo and ControlaValidade.
 */
using System;
namespace Protocolo
{
    public class RespostaConsultaProduto : RespostaBasica
    {
        private string codigo;
        private string descricao;
        private bool balanca;
        private double quantidade;
        private bool fracionado;
        private string unidade;
        private bool controlaValidade;

        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }

        public string Descricao 
        {
            get { return descricao; }
            set { descricao = value; }
        }

        public bool Balanca
        {
            get { return balanca; }
            set { balanca = value; }
        }

        public bool Fracionado
        {
            get { return fracionado; }
            set { fracionado = value; }
        }

        public double Quantidade
        {
            get { return quantidade; }
            set { quantidade = value; }
        }

        public string Unidade
        {
            get { return unidade; }
            set { unidade = value; }
        }

        public bool ControlaValidade
        {
            get { return controlaValidade; }
            set { controlaValidade = value; }
        }

        public override void traduzir (string resposta)
        {
            base.traduzir(resposta);
            if (Sucesso)
            {
                // Field 0 is not read here. A successful reply with fewer than six fields throws
                // IndexOutOfRangeException at the first missing index.
                string[] campo=resposta.Split('|');
                this.descricao = campo[1];
                // A flag is true only for an exact, case-sensitive "S"; any other text gives
                // false.
                this.balanca = campo[2].Equals("S");
                // double.Parse follows the current culture's decimal separator, so the same text
                // can parse differently under different settings.
                this.quantidade = double.Parse(campo[3]);
                this.fracionado=campo[4].Equals("S");
                this.unidade=campo[5];
                // Trailing fields are optional. A seven-field reply sets Codigo but leaves
                // controlaValidade at its earlier value.
                if(campo.Length>6)
                {
                    this.codigo=campo[6];
                   
                }
                if(campo.Length>7)
                {
                    this.controlaValidade=campo[7].Equals("S");
                }
            }
        }
    }
}
