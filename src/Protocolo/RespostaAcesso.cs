/*
 * Reply type with no members of its own; only the outcome fields inherited from RespostaBasica
 * apply.
 */
namespace Protocolo
{
    public class RespostaAcesso : RespostaBasica
    {
        
    }
}
