/*
 * Builds the lot query for an inventory, putting the inventory code before the lot code, and
 * parses its reply with RespostaConsultaLote.
 */
using System;
using Protocolo;

namespace Protocolo
{
    public class RequisicaoConsultaLote : RequisicaoBasica
    {
        /// <summary>
        /// Inventory "12" and lot "A5" give "8|12|A5".
        /// </summary>
        private const String REQUISICAO = "8|{0}|{1}";

        private String codigoLote;
        private String codigoInventario;

        public RequisicaoConsultaLote(String codigoInventario, String codigoLote)
        {
            this.codigoInventario = codigoInventario;
            this.codigoLote = codigoLote;
        }

        protected override IResposta criarResposta()
        {
            return new RespostaConsultaLote();
        }


        public override string prepararRequisicaoParaEnvio()
        {
            return String.Format(REQUISICAO, codigoInventario, codigoLote);
        }
    }
}
