using System;

using Microsoft.Win32;

namespace Configuracoes {
  /// <summary>
  /// Singleton for the expiry-control settings: the product being looked up and its total stock.
  /// </summary>
  internal class ConfiguracaoControleValidade {
    // Produto que será pesquisado;
    private const string PRODUTO = "PRODUTO";

    // Quantidade total no estoque do produto informado
    private const string QUANTIDADE_TOTAL = "QUANTIDADE_TOTAL";

    private const string REGISTO = @"SOFTWARE\\COLETOR\\CONTROLE_VALIDADE";

    // Atributos
    private string produto; // campo do menu
    private Int64 quantidadeTotal; // campo do menu

    private RegistryKey registro;

    private static ConfiguracaoControleValidade instance;

    private ConfiguracaoControleValidade() {
      registro = Registry.LocalMachine.OpenSubKey(REGISTO, true);

      // First run: create the key and write the defaults.
      if(registro == null) {
        Registry.LocalMachine.CreateSubKey(REGISTO).Close();
        registro = Registry.LocalMachine.OpenSubKey(REGISTO, true);

        inicializarConfiguracoes();
      }
      else {
        atualizar();
      }
    }

    /// <summary>
    /// setProduto reloads every value through atualizar, so QUANTIDADE_TOTAL must already exist or
    /// fall back to 0.
    /// </summary>
    private void inicializarConfiguracoes() {
      this.setProduto("");
      this.setQuantidadeTotal(0);
    }

    public Int64 getQuantidadeTotal() {
      return this.quantidadeTotal;
    }

    public String getProduto() {
      return this.produto;
    }

    public void setProduto(String produto) {
      registro.SetValue(PRODUTO, produto);
      registro.Flush();
      this.produto = produto;

      // Deve-se atualizar os valores para garantir que essa configuração seja gravada
      this.atualizar();
    }

    public void setQuantidadeTotal(Int64 quantidadeTotal) {
      // Stored as a 64-bit registry value; atualizar reads it back with Convert.ToInt64.
      registro.SetValue(QUANTIDADE_TOTAL, quantidadeTotal);
      registro.Flush();
      this.quantidadeTotal = quantidadeTotal;

      // Deve-se atualizar os valores para garantir que essa configuração seja gravada
      this.atualizar();
    }

    public static ConfiguracaoControleValidade getInstance() {
      if(instance == null) {
        instance = new ConfiguracaoControleValidade();
      }

      return instance;
    }

    public bool produtoConfigurado() {
      // produto is loaded by the constructor, whether the key was just created or already there.
      return !produto.Equals("");
    }

    public void atualizar() {
      this.produto = (String) registro.GetValue(PRODUTO, "");
      this.quantidadeTotal = Convert.ToInt64(registro.GetValue(QUANTIDADE_TOTAL, 0));
    }
  }
}
