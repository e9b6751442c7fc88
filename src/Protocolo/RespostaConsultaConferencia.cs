/*
 * Parses a conference-query reply split on '|'. base.traduzir runs first and sets Sucesso; only on
 * success is field 1 read as CodigoConferencia and an optional field 2 read as ControlaValidade.
 */
using System;
namespace Protocolo
{
    public class RespostaConsultaConferencia : RespostaBasica
    {
        private long codigoConferencia;
        private bool controlaValidade;

        public long CodigoConferencia
        {
            get { return codigoConferencia; }
            set { codigoConferencia = value; }
        }

        public bool ControlaValidade
        {
            get { return controlaValidade; }
            set { controlaValidade = value; }
        }
        public override void traduzir (string resposta)
        {
            base.traduzir(resposta);
            if(Sucesso)
            {
                string[] campo=resposta.Split('|');
                // long.Parse throws FormatException if field 1 is not a whole number.
                this.codigoConferencia=long.Parse(campo[1]);
                // Field 2 is optional: "X|42|S" gives code 42 and true, while "X|42" leaves the
                // flag unchanged.
                if(campo.Length>2)
                {
                    this.controlaValidade=campo[2].Equals("S");
                }
            }
        }
    }
}
