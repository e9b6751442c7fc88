using System;

using Microsoft.Win32;

namespace Configuracoes {
  /// <summary>
  /// Singleton holding the stock-count settings; each setter writes to the registry and flushes
  /// before updating the cached field.
  /// </summary>
  internal class ConfiguracaoContagem {
    // Identificador do inventário utilizado;
    private const string CODIGO_INVENTARIO = "CODIGO_INVENTARIO";

    // Indica se o coletor deve solicitar o lote;
    private const string SOLICITA_LOTE = "SOLICITA LOTE";

    // Indica se uma etiqueta pode ser contada em mais de um registro no inventário;
    private const string CONTAGEM_MULTIPLA = "CONTAGEM MULTIPLA";

    // Indica se a quantidade deve ser digitada ou apenas deve-se considerar a contagem da etiqueta (multiplicar pelo valor digitado);
    private const string MULTIPLICA_QUANTIDADE = "MULTIPLICA QUANTIDADE";

    // Indica qual é o código do lote que será utilizado;
    private const string CODIGO_LOTE = "CODIGO_LOTE";

    // Indica qual é o número da contagem que está sendo realizada (Total, 1, 2, 3, ...)
    private const string NUMERO_CONTAGEM = "NUMERO_CONTAGEM";

    // Código da loja que tá sendo inventariada
    private const string CODIGO_LOJA = "CODIGO_LOJA";

    /// <summary>
    /// Verbatim string, so each doubled backslash stays doubled in the key path.
    /// </summary>
    private const string REGISTO = @"SOFTWARE\\COLETOR\\INVENTARIO";

    // Atributos
    private string codigoInventario; // campo do menu
    private string codigoLote; // botao novo lote da tela de contagem
    private bool solicitaLote; // campo do menu
    private int numeroContagem; // campo do menu
    private bool contagemMultipla; // campo do menu
    private bool multiplicarQuantidade; // campo do menu
    private string codigoLoja; // campo do menu

    private RegistryKey registro;

    private static ConfiguracaoContagem instance;

    private ConfiguracaoContagem() {
      // Opened writable because the setters write through this key.
      registro = Registry.LocalMachine.OpenSubKey(REGISTO, true);

      // First run: create the key and store defaults so later reads find every value.
      if(registro == null) {
        Registry.LocalMachine.CreateSubKey(REGISTO).Close();
        registro = Registry.LocalMachine.OpenSubKey(REGISTO, true);

        inicializarConfiguracoes();
      }
    }

    public bool inventarioConfigurado() {
      // An empty or null code both mean no inventory has been chosen.
      return (this.codigoInventario != null) && !this.codigoInventario.Equals("");
    }

    /// <summary>
    /// Fields stay at their defaults until this runs; the constructor calls it only indirectly
    /// through the setters on first run, so callers reload it themselves (see the form Activated
    /// handler).
    /// </summary>
    public void atualizar() {
      this.codigoInventario = (String) registro.GetValue(CODIGO_INVENTARIO, "");
      // Booleans are stored as 1 or 0 integers; any other value reads as false.
      this.solicitaLote = ((int) registro.GetValue(SOLICITA_LOTE, 0) == 1 ? true : false);
      this.contagemMultipla = ((int) registro.GetValue(CONTAGEM_MULTIPLA, 0) == 1 ? true : false);
      // The default here is an int, so the cast fails when the value is absent;
      // inicializarConfiguracoes writes an empty string to avoid that.
      this.codigoLote = (String) registro.GetValue(CODIGO_LOTE, -1);
      // -1 marks that no count number has been chosen.
      this.numeroContagem = (int) registro.GetValue(NUMERO_CONTAGEM, -1);
      this.multiplicarQuantidade = ((int) registro.GetValue(MULTIPLICA_QUANTIDADE, 0) == 1 ? true : false);
      this.codigoLoja = (String) registro.GetValue(CODIGO_LOJA, "");
    }

    public String getCodigoInventario() {
      return this.codigoInventario;
    }

    public String getCodigoLote() {
      return this.codigoLote;
    }

    public bool getSolicitaLote() {
      return this.solicitaLote;
    }

    public bool getContagemMultipla() {
      return this.contagemMultipla;
    }

    public int getNumeroContagem() {
      return this.numeroContagem;
    }

    public bool getMultiplicaQuantidade() {
      return this.multiplicarQuantidade;
    }

    public String getCodigoLoja() {
      return this.codigoLoja;
    }

    public void setMultiplicaQuantidade(bool multiplicaQuantidade) {
      // Stored as 1 for true and 0 for false, matching the reads in atualizar.
      registro.SetValue(MULTIPLICA_QUANTIDADE, (multiplicaQuantidade == true ? 1 : 0));
      registro.Flush();
      this.multiplicarQuantidade = multiplicaQuantidade;
    }

    public void setCodigoInventario(String codigoInventario) {
      registro.SetValue(CODIGO_INVENTARIO, codigoInventario);
      registro.Flush();
      this.codigoInventario = codigoInventario;
    }

    public void setCodigoLote(String codigoLote) {
      registro.SetValue(CODIGO_LOTE, codigoLote);
      registro.Flush();
      this.codigoLote = codigoLote;
    }

    public void setNumeroContagem(int numeroContagem) {
      registro.SetValue(NUMERO_CONTAGEM, numeroContagem);
      registro.Flush();
      this.numeroContagem = numeroContagem;
    }

    public void setContagemMultipla(bool contagemMultipla) {
      registro.SetValue(CONTAGEM_MULTIPLA, (contagemMultipla == true ? 1 : 0));
      registro.Flush();
      this.contagemMultipla = contagemMultipla;
    }

    public void setSolicitaLote(bool solicitaLote) {
      registro.SetValue(SOLICITA_LOTE, (solicitaLote == true ? 1 : 0));
      registro.Flush();
      this.solicitaLote = solicitaLote;
    }

    public void setCodigoLoja(String codigoLoja) {
      registro.SetValue(CODIGO_LOJA, codigoLoja);
      registro.Flush();
      this.codigoLoja = codigoLoja;
    }

    /// <summary>
    /// Writes every value once so every read in atualizar finds a value of the expected type.
    /// </summary>
    private void inicializarConfiguracoes() {
      this.setCodigoInventario("");
      this.setSolicitaLote(false);
      this.setContagemMultipla(false);
      this.setCodigoLote("");
      this.setNumeroContagem(-1);
      this.setMultiplicaQuantidade(false);
      this.setCodigoLoja("");
    }

    /// <summary>
    /// Not thread-safe; meant for use from the UI thread.
    /// </summary>
    public static ConfiguracaoContagem getInstance() {
      if(instance == null) {
        instance = new ConfiguracaoContagem();
      }

      return instance;
    }
  }
}
