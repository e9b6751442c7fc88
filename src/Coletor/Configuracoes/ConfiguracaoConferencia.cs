/*
 * Keeps the current conference code and identifier in memory and in a registry subkey under
 * HKEY_LOCAL_MACHINE. getInstance hands out one shared instance. Its constructor opens the key for
 * writing and, only if the key is absent, creates it and stores code 0 with an empty identifier.
 * Each setter writes and flushes the registry value before updating its cached field, and
 * atualizar reloads both fields from the registry. The getters and conferenciaConfigurada read
 * only the cached fields, so atualizar must run first to see values saved in an earlier run.
 */
using System;
using Microsoft.Win32;

namespace Configuracoes
{
    class ConfiguracaoConferencia
    {
        private const String CODIGO_CONFERENCIA = "CODIGO_CONFERENCIA";
        private const String ID_CONFERENCIA = "ID_CONFERENCIA";

        private const String REGISTO = @"SOFTWARE\\COLETOR\\CONFERENCIA";

        private long codigoConferencia;
        private String idConferencia;

        private RegistryKey registro;

        private static ConfiguracaoConferencia instance;

        private ConfiguracaoConferencia()
        {
            registro = Registry.LocalMachine.OpenSubKey(REGISTO, true);            
            
            if (registro == null)
            {
                Registry.LocalMachine.CreateSubKey(REGISTO).Close();
                registro = Registry.LocalMachine.OpenSubKey(REGISTO, true);
                inicializarConfiguracoes();                
            }            
        }
       
        private void inicializarConfiguracoes()
        {
            setCodigoConferencia(0);
            setIDConferencia("");
        }
        
        public long getCodigoConferencia()
        {
            return codigoConferencia;
        }
                
        public String getIdConferencia()
        {
            return idConferencia;
        }
        
        public void setCodigoConferencia(long codigoConferencia)
        {
            registro.SetValue(CODIGO_CONFERENCIA, codigoConferencia);
            registro.Flush();

            this.codigoConferencia = codigoConferencia;
        }
        
        public void setIDConferencia(String idConferencia)
        {
            registro.SetValue(ID_CONFERENCIA, idConferencia);
            registro.Flush();

            this.idConferencia = idConferencia;
        }

        public static ConfiguracaoConferencia getInstance()
        {
            if (instance == null)
            {
                instance = new ConfiguracaoConferencia();
            }

            return instance;
        }

        public Boolean conferenciaConfigurada()
        {
            // Zero is the initial code and the default when the value is missing, so it counts as
            // not configured.
            return !codigoConferencia.Equals(0);
        }

        public void atualizar()
        {
            codigoConferencia = Convert.ToInt64(registro.GetValue(CODIGO_CONFERENCIA, 0));
            idConferencia = (String) registro.GetValue(ID_CONFERENCIA, "");
        }
    }
}
