/*
 * Reads the inventory list from a '|'-separated reply after the base parsing.
 */
using System;

using Tipos;

namespace Protocolo {
  public class RespostaListagemInventarios : RespostaBasica {
    // Armazena a listagem dos inventários disponíveis
    private String[] inventarios;

    public String[] Inventarios {
      get {
        return this.inventarios;
      }
    }

    public override void traduzir(String resposta) {
      base.traduzir(resposta);

      // Field 0 is skipped and the rest are copied in order, whatever Sucesso is: "X|A|B" gives
      // {"A","B"}, and with no '|' the array stays untouched.
      String[] respostaSeparada = resposta.Split(new char[] {'|'});
      if(respostaSeparada.Length > 1) {
        this.inventarios = new String[respostaSeparada.Length - 1];

        for(int q = 1; q <= respostaSeparada.Length - 1; q++) {
          this.inventarios[q - 1] = respostaSeparada[q];
        }
      }
    }
  }
}
