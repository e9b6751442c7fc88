/*
 * Location kinds whose values are single-character codes, with a space for none, so casting a
 * value to char yields its code.
 */
using System.Windows.Forms;

namespace Tipos
{
    public enum TipoLocal
    {
        Nenhum = (int)' ',
        Estoque = (int)'E',
        Producao = (int)'P',
        MateriaPrima = (int)'M',
        Camera = (int)'C',
        Pallet = (int)'L',
        BoxExpedicao = (int)'B',
        Prateleiras = (int)'T',
        AvariasTrocas = (int)'A'
    }



    
}
