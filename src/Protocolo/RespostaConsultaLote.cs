namespace Protocolo
{
    /// <summary>
    /// Reply to the lot check (message 8): only the base success and error fields.
    /// </summary>
    public class RespostaConsultaLote : RespostaBasica
    {
    }
}
