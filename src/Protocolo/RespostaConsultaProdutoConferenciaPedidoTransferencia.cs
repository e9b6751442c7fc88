/*
 * Reads a product lookup reply for a transfer order. It holds the product's description, scale
 * flag, unit, maximum quantity and an optional code.
 */
namespace Protocolo
{
    public class RespostaConsultaProdutoConferenciaPedidoTransferencia : RespostaBasica
    {
        private string codigo;
        private string descricao;
        private bool balanca;
        private string unidade;
        private double quantidadeMaxima;

        public double QuantidadeMaxima
        {
            get { return quantidadeMaxima; }
            set { quantidadeMaxima = value; }
        }
        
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

        public string Unidade
        {
            get { return unidade; }
            set { unidade = value; }
        }

        /// <summary>
        /// The base class parses the reply first and sets Sucesso; fields are read only on success.
        /// </summary>
        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);

            if (this.Sucesso)
            {
                string[] campos;

                campos = resposta.Split('|');

                codigo = "";
                descricao = campos[1];
                // Only an exact "S" sets the scale flag; any other text, such as "s" or "N",
                // leaves it false.
                balanca = campos[2].Equals("S");
                unidade = campos[3];
                // Parsed with the current culture, so the decimal separator in the reply must
                // match it; text that does not parse throws FormatException.
                quantidadeMaxima = double.Parse(campos[4]);
                // The code is optional: with only five fields it stays "", while "...|5|123" gives
                // "123".
                if (campos.Length > 5)
                {
                    codigo = campos[5];
                }                
            }
        }
    }
}
