/*
 * Request contract: build the text to send, then turn the raw reply into its typed result.
 */
using System;

namespace Protocolo
{
    public interface IRequisicao
    {
        IResposta gerarResposta(String resposta, TimeSpan tempoExecucao);

        String prepararRequisicaoParaEnvio();
    }
}
