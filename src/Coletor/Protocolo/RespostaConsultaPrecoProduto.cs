/*
 * Holds a product price lookup reply: a description, three prices and three offer flags, each
 * exposed through a plain property. traduzir lets the base class parse the reply first and fills
 * these fields only when it reports success, so after a failure they keep their defaults.
 */
using System;
using System.Globalization;

namespace Protocolo
{
    public class RespostaConsultaPrecoProduto : RespostaBasica
    {
        private String descricao;
        private double preco1;
        private double preco2;
        private double preco3;
        private bool oferta1;
        private bool oferta2;
        private bool oferta3;

        public String Descricao
        {
            get { return descricao; }
            set { descricao = value; }
        }

        public double Preco1
        {
            get { return preco1; }
            set { preco1 = value; }
        }

        public double Preco2
        {
            get { return preco2; }
            set { preco2 = value; }
        }

        public double Preco3
        {
            get { return preco3; }
            set { preco3 = value; }
        }

        public bool Oferta1
        {
            get { return oferta1; }
            set { oferta1 = value; }
        }

        public bool Oferta2
        {
            get { return oferta2; }
            set { oferta2 = value; }
        }

        public bool Oferta3
        {
            get { return oferta3; }
            set { oferta3 = value; }
        }

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);

            if (base.Sucesso)
            {
                // Fields from index 1 on are read by position, so a successful reply needs at
                // least eight fields.
                String[] camposResposta = resposta.Split('|');
                this.descricao = camposResposta[1];
                // Prices use InvariantCulture, so "12.50" reads as 12.5 whatever the device's
                // regional settings.
                this.preco1 = double.Parse(camposResposta[2],CultureInfo.InvariantCulture);
                this.preco2 = double.Parse(camposResposta[3], CultureInfo.InvariantCulture);
                this.preco3 = double.Parse(camposResposta[4], CultureInfo.InvariantCulture);
                // Only an exact uppercase S marks an offer; any other text, including a lowercase
                // s, gives false.
                this.oferta1 = camposResposta[5].Equals("S");
                this.oferta2 = camposResposta[6].Equals("S");
                this.oferta3 = camposResposta[7].Equals("S");
            }
        }
    }
}
