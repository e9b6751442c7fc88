/*
 * Holds a store, an order and a Digitacoes collection, writes them as a message tagged 39, and
 * supplies the transfer validation response through criarResposta.
 */
using System;

namespace Protocolo
{
    public class RequisicaoValidacaoDigitacaoConferenciaTransferencia : RequisicaoBasica
    {
        #region Atributos privados

        private const String REQUISICAO = "39|{0}|{1}|{2}" ;
        private String codigoLoja;
        private String codigoPedido;
        private Tipos.Digitacoes digitacoes;
        
        #endregion Atributos privados

        #region Namespace Contrutor

        public RequisicaoValidacaoDigitacaoConferenciaTransferencia(String codigoLoja, String codigoPedido, Tipos.Digitacoes digitacoes)
        {
            this.codigoLoja = codigoLoja;
            this.codigoPedido = codigoPedido;
            this.digitacoes = digitacoes;
        }
        
        #endregion Namespace Contrutor

        #region Métodos protegidos

        protected override IResposta criarResposta()
        {
            return new RespostaValidacaoDigitacaoConferenciaTransferencia();
        }

        public override String prepararRequisicaoParaEnvio()
        {
            // digitacoes must not be null, because its ToString() is called here. Whatever text
            // that returns becomes the whole third field.
            return String.Format(REQUISICAO, codigoLoja, codigoPedido,digitacoes.ToString());
        }

        #endregion Métodos protegidos
    }
}
