/*
 * Adds nothing to RespostaBasica; its parsing and fields are inherited unchanged.
 */
namespace Protocolo
{
    public class RespostaAcessoSubrotina : RespostaBasica
    {
    }
}
