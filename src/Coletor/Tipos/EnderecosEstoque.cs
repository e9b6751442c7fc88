/*
 * Names a list of EnderecoEstoque with no members beyond those of List.
 */
using System.Collections.Generic;

namespace Tipos
{
    public class EnderecosEstoque : List<EnderecoEstoque> {}
}
