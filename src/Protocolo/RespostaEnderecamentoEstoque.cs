/*
 * Turns an address reply into an EnderecosEstoque list, with one entry for each field after the
 * status.
 */
using System;
using Utils;
using Tipos;


namespace Protocolo
{
    /// <summary>
    /// Resposta da requisição consulta de endereços referentes a um determinado produto
    /// </summary>
    public class RespostaEnderecamentoEstoque : RespostaBasica
    {
        private EnderecosEstoque enderecos;

        public RespostaEnderecamentoEstoque()
        {
            // Created up front so Enderecos is never null, even when the reply reports failure.
            enderecos = new EnderecosEstoque();
        }

        public EnderecosEstoque Enderecos
        {
            get
            {
                return this.enderecos;
            }
        }

        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);
            if (Sucesso)
            {                
                enderecos.Clear();
                string[] retorno = resposta.Split('|');
                string[] dados;

                if (retorno.Length > 1)
                {
                    for (int i = 1; i <= retorno.Length - 1; i++)
                    {
                        // Each field is "local;endereco". "OK|A1;01-02|B2;03-04" gives two
                        // entries, (A1, 01-02) and (B2, 03-04); text after a second ';' is
                        // ignored.
                        dados = retorno[i].Split(';');
                        enderecos.Add(new EnderecoEstoque(dados[0], dados[1]));
                    }
                }
            }            
        }

    }
}
