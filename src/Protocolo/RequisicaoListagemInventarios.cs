/*
 * Parameterless request that always sends "2|"; its reply is parsed by
 * RespostaListagemInventarios.
 */
namespace Protocolo {
  public class RequisicaoListagemInventarios : RequisicaoBasica {
    private const string REQUISICAO = "2|";

    protected override IResposta criarResposta() {
      return new RespostaListagemInventarios();
    }

    public override string prepararRequisicaoParaEnvio() {
      return REQUISICAO;
    }
  }
}
