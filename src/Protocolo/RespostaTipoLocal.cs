/*
 * Takes the second "|" field of the reply as TipoLocal without checking Sucesso. The value stays
 * null if there is no second field.
 */
namespace Protocolo
{
    public class RespostaTipoLocal : RespostaBasica
    {
        private string tipoLocal;

        public string TipoLocal
        {
            get { return this.tipoLocal; }
        }

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);
            string[] valores = resposta.Split('|');
            if (valores.Length > 1)
            {
                tipoLocal = valores[1];
            }
        }
    }
}
