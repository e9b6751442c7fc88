using System.Collections.Generic;

namespace Tipos
{
    //Usado na parte de apontamento direto
    public class ProdutoNaoContado
    {
        private string codigo;
        private string descricao;

        public ProdutoNaoContado(string codigo, string descricao)
        {
            this.codigo = codigo;
            this.descricao = descricao;
        }

        public string getCodigo()
        {
            return this.codigo;
        }

        public string getDescricao()
        {
            return this.descricao;
        }
    }

    //Lista utilizada para armzanear os produtos não contados no apontamento diret
    public class ProdutosNaoContados : List<ProdutoNaoContado>
    {

    }
}
