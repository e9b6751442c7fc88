/*
 * A list of ControleValidade entries, adding nothing to List's own members.
 */
using System.Collections.Generic;

namespace Tipos
{
    public class ControlesValidade : List<ControleValidade>
    {
    }
}
