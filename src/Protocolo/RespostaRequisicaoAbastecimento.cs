/*
 * After base parsing, a successful reply stores its second pipe-delimited field as
 * MensagemResposta; a failed reply leaves the property unchanged.
 */
using System;

namespace Protocolo
{
    public class RespostaRequisicaoAbastecimento : RespostaBasica
    {
        private string mensagemResposta;
        public string MensagemResposta
        {
            get { return mensagemResposta; }
            set { mensagemResposta = value; }
        }
        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);

            if (Sucesso)
            {
                string[] s = resposta.Split('|');
                mensagemResposta = s[1];
            }
        }
    }
}
