using System;

using Tipos;

namespace Protocolo {
  /// <summary>
  /// Sends command 24 with inventory and lot inserted as given, e.g. inventory "5" and lot "3" give
  /// "24|5|3"; the reply is parsed only by RespostaBasica.
  /// </summary>
  public class RequisicaoFecharLoteInventario : RequisicaoBasica {
    private const string REQUISICAO ="24|{0}|{1}";

    private String inventario;
    private String lote;

    public RequisicaoFecharLoteInventario(String inventario, String lote) {
      this.inventario = inventario;
      this.lote = lote;
    }

    protected override IResposta criarResposta() {
      return new RespostaBasica();
    }

    public override string prepararRequisicaoParaEnvio() {
      return string.Format(REQUISICAO, this.inventario, this.lote);
    }
  }
}
