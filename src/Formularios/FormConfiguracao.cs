/*
 * Edits the server address and port kept by ConfiguracaoGeral. The fields are filled from the
 * stored settings on open. Enter moves from the address to the port and then to the test button,
 * and each step validates the field it leaves. Testing sends an ECO request built from the typed
 * values without saving them, while saving validates, writes both values and closes the form.
 */
using System;
using System.Windows.Forms;

using Utils;

namespace Formularios {
  public class FormConfiguracao : Form {
    private System.ComponentModel.IContainer components;
    private TextBox txtIPServidor;
    private Label label1;
    private TextBox txtPortaServidor;
    private Label label2;
    private Button btTestarConfiguracao;
    private Button btSalvarConfiguracoes;

    public FormConfiguracao() {
      InitializeComponent();
      CarregarConfiguracoes();

      GUIUtils.Foco(this.txtIPServidor);
    }

    private void CarregarConfiguracoes() {
      this.txtIPServidor.Text = Configuracoes.ConfiguracaoGeral.getInstance().getServidor();
      this.txtPortaServidor.Text = Convert.ToString(Configuracoes.ConfiguracaoGeral.getInstance().getPorta());
    }

    /// <summary>
    /// Only checks that the text is non-empty; it is not parsed as an address here.
    /// </summary>
    private bool validarServidor() {
      if(String.IsNullOrEmpty(this.txtIPServidor.Text)) {
        GUIUtils.Mensagem("Servidor inválido");
        GUIUtils.Foco(this.txtIPServidor);
        return false;
      }

      return true;
    }

    private bool validarPorta() {
      if(String.IsNullOrEmpty(this.txtPortaServidor.Text)) {
        GUIUtils.Mensagem("Porta inválida");
        GUIUtils.Foco(this.txtPortaServidor);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Short-circuits, so when both fields are empty only the server message is shown and focus
    /// goes to the server box.
    /// </summary>
    private bool validarDados() {
      return validarServidor() && validarPorta();
    }

    private void PermitirApenasTeclasNumericas(object sender, KeyPressEventArgs e) {
      // Accepts digits, backspace and Enter only; Enter must pass so the port box can still
      // move focus to the test button.
      if(!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)Keys.Back && e.KeyChar != '\r') {
        e.Handled = true;
        return;
      }
    }

    private void Testar(object sender, EventArgs e) {
      TestarConfiguracao();
    }

    /// <summary>
    /// The form is disabled and DoEvents lets it repaint before the blocking ECO call; the finally
    /// block re-enables it and returns focus to the address box whatever the outcome.
    /// </summary>
    private void TestarConfiguracao() {
      if(validarDados()) {
        try {
          this.Enabled = false;
          Application.DoEvents();

          try {
            Protocolo.RespostaECO respostaECO;
            // Typed keys are limited to digits and MaxLength 8 keeps the port at most 99999999,
            // within int range; any exception from the conversion or the call is reported by the
            // catch below.
            respostaECO = Protocolo.ProtocoloHelper.ECO(
              new Protocolo.Configuracao(this.txtIPServidor.Text, Convert.ToInt32(this.txtPortaServidor.Text))
            );

            if(respostaECO.Sucesso) {
              GUIUtils.Mensagem("Servidor conectado com sucesso. Versão do servidor " + respostaECO.Versao);
            }
            else {
              GUIUtils.Erro("Falha ao conectar com o servidor: " + respostaECO.MensagemErro);
            }
          }
          catch(Exception exc) {
            GUIUtils.Erro("Falha ao conectar com o servidor: " + exc.Message);
            GUIUtils.Foco(this.txtIPServidor);
          }
        }
        finally {
          this.Enabled = true;
          GUIUtils.Foco(this.txtIPServidor);
        }
      }
    }

    private void Salvar(object sender, EventArgs e) {
      salvarConfiguracao();
    }

    /// <summary>
    /// Exceptions from the conversion or either setter leave the form open and report the message;
    /// Close runs only after both values are written.
    /// </summary>
    private void salvarConfiguracao() {
      if(validarDados()) {
        try {
          Application.DoEvents();
          Configuracoes.ConfiguracaoGeral.getInstance().setServidor(this.txtIPServidor.Text);
          Configuracoes.ConfiguracaoGeral.getInstance().setPorta(Convert.ToInt32(this.txtPortaServidor.Text));
          this.Close();
        }
        catch(Exception exc) {
          GUIUtils.Mensagem("Não foi possível atualizar as configurações: " + exc.Message);
        }
      }
    }

    private void NavegarParaPorta(object sender, KeyPressEventArgs e) {
      if(e.KeyChar == '\r' && validarServidor()) {
        GUIUtils.Foco(this.txtPortaServidor);
      }
    }

    /// <summary>
    /// Runs the digit filter first; only a key it lets through (digit, backspace or Enter) can
    /// trigger the Enter navigation.
    /// </summary>
    private void NagegarParaBotaoTestador(object sender, KeyPressEventArgs e) {
      PermitirApenasTeclasNumericas(sender, e);

      if (!e.Handled) {
        if(e.KeyChar == '\r' && validarPorta()) {
          GUIUtils.Foco(this.btTestarConfiguracao);
        }
      }
    }

    private void SalvarConfiguracoesNoUltimoControle(object sender, KeyPressEventArgs e) {
      if(e.KeyChar == '\r') {
        GUIUtils.Foco(this.btTestarConfiguracao);
      }
    }

    protected override void Dispose(bool disposing) {
      if(disposing && components != null) {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.txtIPServidor = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.txtPortaServidor = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.btTestarConfiguracao = new System.Windows.Forms.Button();
      this.btSalvarConfiguracoes = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // txtIPServidor
      // 
      this.txtIPServidor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtIPServidor.Location = new System.Drawing.Point(85, 5);
      this.txtIPServidor.MaxLength = 50;
      this.txtIPServidor.Name = "txtIPServidor";
      this.txtIPServidor.Size = new System.Drawing.Size(538, 23);
      this.txtIPServidor.TabIndex = 5;
      this.txtIPServidor.KeyPress += new KeyPressEventHandler(this.NavegarParaPorta);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(9, 10);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(129, 14);
      this.label1.Text = "IP Servidor:";
      // 
      // txtPortaServidor
      // 
      this.txtPortaServidor.Location = new System.Drawing.Point(121, 38);
      this.txtPortaServidor.MaxLength = 8;
      this.txtPortaServidor.Name = "txtPortaServidor";
      this.txtPortaServidor.Size = new System.Drawing.Size(78, 23);
      this.txtPortaServidor.TabIndex = 6;
      this.txtPortaServidor.KeyPress += new KeyPressEventHandler(this.NagegarParaBotaoTestador);
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(9, 43);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(149, 14);
      this.label2.Text = "Porta do Servidor:";
      // 
      // btTestarConfiguracao
      // 
      this.btTestarConfiguracao.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.btTestarConfiguracao.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      this.btTestarConfiguracao.Location = new System.Drawing.Point(0, 420);
      this.btTestarConfiguracao.Name = "btTestarConfiguracao";
      this.btTestarConfiguracao.Size = new System.Drawing.Size(638, 35);
      this.btTestarConfiguracao.TabIndex = 8;
      this.btTestarConfiguracao.Text = "TESTAR CONEXÃO";
      this.btTestarConfiguracao.Click += new System.EventHandler(this.Testar);
      // 
      // btSalvarConfiguracoes
      // 
      this.btSalvarConfiguracoes.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.btSalvarConfiguracoes.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      this.btSalvarConfiguracoes.Location = new System.Drawing.Point(0, 385);
      this.btSalvarConfiguracoes.Name = "btSalvarConfiguracoes";
      this.btSalvarConfiguracoes.Size = new System.Drawing.Size(638, 35);
      this.btSalvarConfiguracoes.TabIndex = 9;
      this.btSalvarConfiguracoes.Text = "SALVAR CONFIGURAÇÕES";
      this.btSalvarConfiguracoes.Click += new System.EventHandler(this.Salvar);
      // 
      // FormConfiguracao
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(638, 455);
      this.Controls.Add(this.btSalvarConfiguracoes);
      this.Controls.Add(this.btTestarConfiguracao);
      this.Controls.Add(this.txtPortaServidor);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.txtIPServidor);
      this.Controls.Add(this.label1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormConfiguracao";
      this.Text = "Configurações";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.ResumeLayout(false);
    }
    #endregion
  }
}
