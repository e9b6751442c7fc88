/*
 * Reads a stock query reply: the base translation runs first, then on success the description,
 * unit and balance are taken from fields 1 to 3.
 */
using System;

namespace Protocolo
{
    /// <summary>
    /// Resposta da consulta de estoque
    /// </summary>
    public class RespostaConsultaEstoque : RespostaBasica
    {
        #region Atributos privados

        private string descricao;
        private string unidade ;
        private double saldo ;

        #endregion Atributos privados

        #region Métodos públicos

        public string Descricao
        {
            get { return descricao; }
            set { descricao = value; }
        }

        public string Unidade
        {
            get { return unidade; }
            set { unidade = value; }
        }

        public double Saldo
        {
            get { return saldo; }
            set { saldo = value; }
        }

        /// <summary>
        /// Tradução da Resposta
        /// </summary>
        /// <param name="resposta">Strip com as informações retornadas do Pocket</param>
        public override void traduzir(string resposta)
        {
            base.traduzir(resposta);
            if (Sucesso)
            {
                string[] valores = resposta.Split('|');
                descricao = valores[1];
                unidade = valores[2];
                // For example, "X|Arroz|KG|12.5" gives Arroz, KG and 12.5 under a dot-decimal
                // culture. Double.Parse follows the current culture and throws FormatException on
                // non-numeric text. A reply with fewer than four fields throws
                // IndexOutOfRangeException.
                this.saldo = Double.Parse(valores[3]);
            }
        }

        #endregion Métodos públicos
    }
}
