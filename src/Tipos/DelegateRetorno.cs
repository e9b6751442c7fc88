/*
 * Callbacks that save entries or validity controls and that validate a product or a typed
 * quantity; each returns success, and ref parameters carry product data and a message back.
 */
using System;

namespace Tipos
{
    public delegate bool EventoSalvarValidades(ControlesValidade controlesValidade);

    public delegate bool EventoSalvarDigitacao(Digitacoes digitacoes);

    public delegate bool EventoValidarProduto(String codigoProduto, ref String codigo, ref String descricao, ref String unidade, ref double quantidade, ref bool balanca, ref String mensagem);

    public delegate bool EventoValidarQuantidadeDigitada(String codigoProduto, double quantidade, double quantidadeAcumulada, ref String mensagem);

    
}
