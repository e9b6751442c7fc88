/*
 * Parameterless request that always sends "29|"; RespostaListagemTipoRequisicaoConsumo parses its
 * reply.
 */
namespace Protocolo {
  public class RequisicaoListagemTipoRequisicaoConsumo : RequisicaoBasica {
    private const string REQUISICAO = "29|";

    protected override IResposta criarResposta() {
      return new RespostaListagemTipoRequisicaoConsumo();
    }

    public override string prepararRequisicaoParaEnvio() {
      return REQUISICAO;
    }
  }
}
