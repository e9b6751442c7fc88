using System;

namespace Protocolo
{
    /// <summary>
    /// Resposta da consulta de uma produto na conferencia
    /// </summary>
    public class RespostaConsultaProdutoConferencia : RespostaBasica
    {
        #region Atributos privados

        private string descricao;
        private bool balanca;
        private string unidade;
        private bool controlaValidade;

        #endregion Atributos privados

        #region Propriedades

        /// <summary>
        /// Retorna a descrição do Produto
        /// </summary>
        public string Descricao
        {
            get { return descricao; }
            set { descricao = value; }
        }


        public bool Balanca
        {
            get { return balanca; }
            set { balanca = value; }
        }

        public string Unidade
        {
            get { return unidade; }
            set { unidade = value; }
        }

        public bool ControlaValidade
        {
            get { return controlaValidade; }
            set { controlaValidade = value; }
        }

        #endregion Propriedades

        #region Métodos públicos

        /// <summary>
        /// Tradução da resposta da consulta de produtos
        /// </summary>
        /// <param name="resposta">Strip com as informações retornadas do Pocket</param>
        public override void traduzir(string resposta)
        {
            // Fields 1 to 3 are read without a length check, so a successful reply with fewer than
            // four fields throws IndexOutOfRangeException.
            base.traduzir(resposta);
            if (this.Sucesso)
            {
                string[] valores = resposta.Split('|');
                descricao = valores[1];
                // Only an exact "S" counts as true; any other value, including "s", is false.
                balanca = valores[2].Equals("S");
                unidade = valores[3];
                // Field 4 is optional; when it is absent ControlaValidade keeps its previous
                // value, which is false on a new instance.
                if (valores.Length > 4)
                {
                    this.controlaValidade = valores[4].Equals("S");
                }
            }
        }

        #endregion Métodos públicos
    }
}
