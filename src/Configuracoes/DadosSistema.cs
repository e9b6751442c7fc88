using System;
using Microsoft.Win32;

namespace Configuracoes
{
    /// <summary>
    /// Classe que armazena as configurações do sistema
    /// </summary>
        public class DadosSistema
        {

            #region Constantes
            private const String CODIGO_OPERADOR = "CODIGO_OPERADOR";
            private const String NOME_OPERADOR = "NOME_OPERADOR";

            #endregion

            #region Variáveis

            /// <summary>
            /// The verbatim string keeps both backslashes, so the path really contains a doubled
            /// separator.
            /// </summary>
            private const String REGISTO = @"SOFTWARE\\COLETOR\DADOS SISTEMA";
            RegistryKey registro;
            static DadosSistema instance;

            #endregion

            /// <summary>
            /// Construtor.
            /// </summary>
            private DadosSistema()
            {

                // Opened writable, because the setters write back through this same key.
                registro = Registry.LocalMachine.OpenSubKey(REGISTO, true);

                // Creates the key and fills in empty defaults only on the first run, when the key
                // does not exist yet.
                if (registro == null)
                {
                    Registry.LocalMachine.CreateSubKey(REGISTO).Close();
                    registro = Registry.LocalMachine.OpenSubKey(REGISTO, true);
                    this.inicializarConfiguracoes();
                }
              
            }


            /// <summary>
            /// Método que obtém o valor da propriedade Codigo Operador
            /// </summary>
            /// <returns>Valor correspondente à propriedade </returns>
            public String getCodigoOperador()
            {
                // Returns null if the value is missing.
                return (String)registro.GetValue(CODIGO_OPERADOR);
            }

            /// <summary>
            /// Método que obtém o valor da propriedade Nome operador.
            /// </summary>
            /// <returns>Valor correspondente à propriedade</returns>
            public String getNomeOperador()
            {                   
                return (String)registro.GetValue(NOME_OPERADOR);
            }



            public void setCodigoOperador(String codigoOperador)
            {
                
                registro.SetValue(CODIGO_OPERADOR, codigoOperador);
                // Flushed straight away so the value survives a device reset.
                registro.Flush();
            }

            public void setNomeOperador(String nomeOperador)
            {
                registro.SetValue(NOME_OPERADOR, nomeOperador);
                registro.Flush();
            }

          

            /// <summary>
            /// Inicializa as confgurações do sistema
            /// </summary>
            private void inicializarConfiguracoes()
            {
                  setCodigoOperador("");
                  setNomeOperador("");
            }

           

            /// <summary>
            /// Lazy singleton without locking, so two threads calling this at once could each build
            /// an instance.
            /// </summary>
            public static DadosSistema getInstance()
            {
                if (instance == null)
                {
                    instance = new DadosSistema();
                }

                return instance;
            }
        }
}
