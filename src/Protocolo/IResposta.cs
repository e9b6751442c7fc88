/*
 * Reply contract: traduzir parses the raw reply text, and the properties carry the outcome, the
 * error text and the elapsed time.
 */
using System;

namespace Protocolo
{
    public interface IResposta
    {

        bool Sucesso
        {
            get;
            set;
        }

        String MensagemErro
        {
            get;
            set;
        }

        void traduzir(String resposta);

        TimeSpan TempoExecucao
        {
            get;
            set;
        }

    }

}
