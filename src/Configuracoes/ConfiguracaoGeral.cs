using Microsoft.Win32;

namespace Configuracoes
{
    /// <summary>
    /// Classe que armazena as configurações que ficam no Registro do Windows
    /// </summary>
    class ConfiguracaoGeral
    {
        #region Atributos privados constantes

        /// <summary>
        /// Chave para leitura do endereço do servidor no Registry
        /// </summary>
        const string HOST_SERVIDOR = "HOST SERVIDOR";

        /// <summary>
        /// Chave para leitura do porta do servidor no Registry
        /// </summary>
        const string PORTA_SERVIDOR = "PORTA SERVIDOR";

        /// <summary>
        /// Caminho no Registry que será lido
        /// </summary>
        const string REGISTO = "SOFTWARE\\\\COLETOR\\SERVIDOR";

        #endregion Atributos privados constantes

        #region Atributos privados

        /// <summary>
        /// Chave do registro lida
        /// </summary>
        RegistryKey registro;

        /// <summary>
        /// Instancia única de ConfiguracaoGeral (Singleton)
        /// </summary>
        static ConfiguracaoGeral instance = null;

        #endregion Atributos privados
        #region Construtores

        /// <summary>
        /// Construtor privado de Configuracao que faz a leitura no Registry
        /// </summary>
        private ConfiguracaoGeral()
        {
            // Opens the key writable, because the setters write back to this same handle.
            registro = Registry.LocalMachine.OpenSubKey(REGISTO,true);
            if (this.registro == null)
            {
                // The key is missing on first run, so it is created and then filled with defaults;
                // an existing key is left unchanged.
                Registry.LocalMachine.CreateSubKey(REGISTO).Close();
                registro = Registry.LocalMachine.OpenSubKey(REGISTO, true);
                inicializarConfiguracoes();
            }
        }

        #endregion Construtores

        #region Métodos Públicos

        public string getServidor()
        {
            // Returns null when the value has not been set.
            return (string)this.registro.GetValue(HOST_SERVIDOR); 
        }

        public int getPorta()
        {
            // Throws if the value is missing or is stored with a non-integer type, because of the
            // direct cast.
            return (int)this.registro.GetValue(PORTA_SERVIDOR); 
        }

        public void setServidor(string servidor)
        {
            this.registro.SetValue(HOST_SERVIDOR, servidor);
            // Flushes right away so the change is persisted to the registry immediately.
            this.registro.Flush();
        }

        public void setPorta(int porta)
        {
            this.registro.SetValue(PORTA_SERVIDOR, porta);
            this.registro.Flush();
        }

        #endregion Métodos Públicos

        #region Métodos Privados

        private void inicializarConfiguracoes()
        {
            setServidor("");
            // Default port written only when the key is first created.
            setPorta(1234);
        }

        #endregion Métodos Privados

        #region Métodos Estáticos

        /// <summary>
        /// Retorna a instância única de ConfiguracaoGeral
        /// </summary>
        /// <returns>ConfiguracaoGeral</returns>
        public static ConfiguracaoGeral getInstance()
        {
            // Lazy initialization with no locking; two threads arriving at the same time could
            // each build an instance.
            if (instance == null)
            {
                instance = new ConfiguracaoGeral();
            }
            return instance;
        }

        #endregion Métodos Estáticos
    }
}
