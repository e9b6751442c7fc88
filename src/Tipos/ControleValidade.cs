/*
 * Holds a quantity and a validity text that Definir sets together. Until Definir is called, the
 * getters return 0 and null.
 */
using System;

namespace Tipos
{
    public class ControleValidade
    {
        private double quantidade;
        private String validade;

        public void Definir(double quantidade, String validade)
        {
            this.quantidade = quantidade;
            this.validade = validade;
        }

        public double getQuantidade()
        {
            return this.quantidade;
        }

        public String getValidade()
        {
            return this.validade;
        }
    }
}
