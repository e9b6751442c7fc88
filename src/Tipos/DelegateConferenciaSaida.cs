/*
 * Callback that validates the entries made during outbound checking and can replace the
 * uncounted-products list through ref.
 */
namespace Tipos
{
    public delegate bool EventoValidacaoDigitacaoConferenciaSaida(Digitacoes digitacoes, ref ProdutosNaoContados produtosNaoConferidos);
}
