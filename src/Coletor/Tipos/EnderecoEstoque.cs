/*
 * Read-only pair of location and address strings, set only by the constructor and read through two
 * getters.
 */
using System;

namespace Tipos
{
    public class EnderecoEstoque
    {
        private String local;
        private String endereco;

        public EnderecoEstoque(String local, String endereco)
        {
            this.local = local;
            this.endereco = endereco;
        }

        public String getLocal()
        {
            return local;
        }

        public String getEndereco()
        {
            return endereco;
        }
    }
}
