using System;

namespace Protocolo {
  /// <summary>
  /// Builds command 12 with the conferente code, e.g. "A7" gives "12|A7"; the reply is read as a
  /// RespostaBasica, so only the base fields are filled.
  /// </summary>
  public class RequisicaoConsultaConferente : RequisicaoBasica {
    private const string REQUISICAO="12|{0}";

    private String codigoConferente;

    public RequisicaoConsultaConferente(String codigoConferente) {
      this.codigoConferente = codigoConferente;
    }

    protected override IResposta criarResposta() {
      return new RespostaBasica();
    }

    public override string prepararRequisicaoParaEnvio() {
      return string.Format(REQUISICAO, this.codigoConferente);
    }
  }
}
