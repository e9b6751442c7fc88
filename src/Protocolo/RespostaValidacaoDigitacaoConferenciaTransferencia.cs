namespace Protocolo
{
    /// <summary>
    /// Reply to the transfer order validation (message 39); it reads the same products not yet
    /// checked as the sales order validation.
    /// </summary>
    public class RespostaValidacaoDigitacaoConferenciaTransferencia : RespostaValidacaoDigitacaoConferenciaPedidoVenda
    {
    }
}
