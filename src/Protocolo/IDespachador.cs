/*
 * Contract that sends a request and returns its reply, with server settings assigned separately.
 */
namespace Protocolo
{
    public interface IDespachador
    {
        IResposta despachar(IRequisicao requisicao);

        void atribuirConfiguracoes(Configuracao configuracao);
    }
}
