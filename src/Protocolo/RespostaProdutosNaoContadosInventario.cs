/*
 * Fills ProdutosNaoContados from the fields after the first, only when the base parsing reports
 * success.
 */
using System;

using Tipos;

namespace Protocolo {
  public class RespostaProdutosNaoContadosInventario : RespostaBasica {

    private ProdutosNaoContados produtos;

    public RespostaProdutosNaoContadosInventario() {
      this.produtos = new ProdutosNaoContados();
    }

    public ProdutosNaoContados Produtos {
      get {
        return this.produtos;
      }
    }

    public override void traduzir(String resposta) {
      base.traduzir(resposta);

      if(this.Sucesso) {
        // Cleared first so parsing again replaces the list; "S|P1;10|P2;4" yields two products
        // from parts 0 and 1, so each field needs a ';'.
        this.produtos.Clear();
        String[] respostaSeparada = resposta.Split(new char[] {'|'});

        if(respostaSeparada.Length > 1) {
          for(int idx = 1; idx <= respostaSeparada.Length - 1; idx++) {
            String[] produto = respostaSeparada[idx].Split(new char[] {';'});
            this.produtos.Add(
              new ProdutoNaoContado(produto[0], produto[1])
            );
          }
        }
      }
    }
  }
}
