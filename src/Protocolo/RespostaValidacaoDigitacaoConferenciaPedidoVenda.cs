/*
 * Rebuilds a list of uncounted products from the reply after the base translation. It clears the
 * list first, so repeated calls never accumulate entries, and it does not check Sucesso.
 */
using System;

namespace Protocolo
{
    public class RespostaValidacaoDigitacaoConferenciaPedidoVenda : RespostaBasica
    {
        #region Atributos privados

        private Tipos.ProdutosNaoContados produtos;

        #endregion Atributos privados

        #region Construtores

        public RespostaValidacaoDigitacaoConferenciaPedidoVenda()
        {
            produtos = new Tipos.ProdutosNaoContados();
        }

        #endregion Construtores

        #region Propriedades

        public Tipos.ProdutosNaoContados Produtos
        {
            get { return this.produtos; }
        }

        #endregion Propriedades

        #region Métodos públicos

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);
            produtos.Clear();

            String[] valores = resposta.Split('|');
            if (valores.Length > 1)
            {
                for (int i=1;i<=valores.Length-1;i++)
                {
                    String valor = valores[i];
                    String[] produtosContados = valor.Split(';');

                    // For example, "S|123;4|456;2" adds the pairs ("123","4") and ("456","2"). A
                    // field without ";" throws IndexOutOfRangeException here.
                    produtos.Add(new Tipos.ProdutoNaoContado(produtosContados[0], produtosContados[1]));
                }
                
            }
            
        }

        #endregion Métodos públicos
    }
}
