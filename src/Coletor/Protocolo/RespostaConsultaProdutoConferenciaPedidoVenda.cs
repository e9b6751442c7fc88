/*
 * Holds the reply for a product looked up while checking a sales order: description, scale flag,
 * unit, maximum quantity and an optional code. After base parsing succeeds, traduzir reads fields
 * 1 to 4 by position and field 5 only when it is present.
 */
using System;

namespace Protocolo
{
    public class RespostaConsultaProdutoConferenciaPedidoVenda: RespostaBasica
    {
        private String codigo;
        private String descricao;
        private Boolean balanca;
        private String unidade;
        private double quantidadeMaxima;
        public String Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }
        
        public double QuantidadeMaxima
        {
            get { return quantidadeMaxima; }
            set { quantidadeMaxima = value; }
        }
        
        public String Descricao
        {
            get { return descricao; }
            set { descricao = value; }
        }

        public Boolean Balanca
        {
            get { return balanca; }
            set { balanca = value; }
        }

        public String Unidade
        {
            get { return unidade; }
            set { unidade = value; }
        }

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);
            
            if (base.Sucesso)
            {
                String[] camposResposta = resposta.Split('|');
                this.descricao = camposResposta[1];
                this.balanca = camposResposta[2].Equals("S");
                this.unidade = camposResposta[3];
                // Parsed with the device's current culture, so the decimal separator expected
                // follows its regional settings.
                this.quantidadeMaxima = double.Parse(camposResposta[4]);
                
                // When the reply has only five fields, Codigo keeps its previous value, which is
                // null on a fresh object.
                if(camposResposta.Length > 5) 
                    this.codigo = camposResposta[5];
            }
        }
    }
}
