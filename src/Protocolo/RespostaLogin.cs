/*
 * Reads a login reply, taking the code from the second pipe-separated field and the description
 * from the third.
 */
namespace Protocolo
{
    public class RespostaLogin : RespostaBasica
    {
        private string codigo;
        private string descricao;

        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }

        public string Descricao
        {
            get { return descricao; }
            set { descricao = value; }
        }

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);

            // The fields are filled only when the base parse reports success; otherwise they keep
            // their earlier values.
            if (this.Sucesso)
            {
                string[] campos;

                campos = resposta.Split('|');

                codigo = campos[1];
                descricao = campos[2];
            }
        }
    }
}
