/*
 * Asks for a conference identifier, either a locator or a code chosen in the combo box, and checks
 * it with the server before moving on. On success the returned conference code and the typed ID
 * are stored in ConfiguracaoConferencia and FormDigitacaoConferencia is shown, and afterwards the
 * ID box is cleared for the next entry. Enter in the ID box does the same as the AVANÇAR button.
 */
using System;
using System.Windows.Forms;

using Utils;

namespace Formularios {
  public class FormConfiguracoesConferencia : Form {
    private System.ComponentModel.IContainer components;
    private Button btAvancar;
    private TextBox txtID;
    private ComboBox cbTipo;
    private Label label1;

    private long codigoConferencia;

    protected override void Dispose(bool disposing) {
      if(disposing && components != null) {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.btAvancar = new System.Windows.Forms.Button();
      this.txtID = new System.Windows.Forms.TextBox();
      this.cbTipo = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // btAvancar
      // 
      this.btAvancar.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.btAvancar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      this.btAvancar.Location = new System.Drawing.Point(0, 420);
      this.btAvancar.Name = "btAvancar";
      this.btAvancar.Size = new System.Drawing.Size(638, 35);
      this.btAvancar.TabIndex = 7;
      this.btAvancar.Text = "AVANÇAR";
      this.btAvancar.Click += new System.EventHandler(aoClicarEmAvancar);
      // 
      // txtID
      // 
      this.txtID.Location = new System.Drawing.Point(13, 49);
      this.txtID.MaxLength = 50;
      this.txtID.Name = "txtID";
      this.txtID.Size = new System.Drawing.Size(145, 23);
      this.txtID.TabIndex = 13;
      this.txtID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtID_KeyPress);
      // 
      // cbTipo
      // 
      this.cbTipo.Items.Add("LOCALIZADOR");
      this.cbTipo.Items.Add("CODIGO");
      this.cbTipo.Location = new System.Drawing.Point(13, 22);
      this.cbTipo.Name = "cbTipo";
      this.cbTipo.Size = new System.Drawing.Size(145, 23);
      this.cbTipo.TabIndex = 26;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(13, 6);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(88, 16);
      this.label1.Text = "Identificador:";
      // 
      // FormConfiguracoesConferencia
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(638, 455);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.cbTipo);
      this.Controls.Add(this.txtID);
      this.Controls.Add(this.btAvancar);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormConfiguracoesConferencia";
      this.Text = "Configuração Conferência Entrada";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.ResumeLayout(false);
    }

    public FormConfiguracoesConferencia() {
      InitializeComponent();
      inicializarControles();
    }

    private void inicializarControles() {
      this.cbTipo.SelectedIndex = 0;
      this.txtID.Text = "";

      GUIUtils.Foco(this.txtID);
    }

    private bool validarDados() {
      if(!validarID()) {
        return false;
      }

      return true;
    }

    private bool validarID() {
      if(this.txtID.Text.Equals("")) {
        GUIUtils.Mensagem("Informe o Nº da conferência");
        GUIUtils.Foco(this.txtID);
        return false;
      }

      return true;
    }

    /// <summary>
    /// The code is reset first and then taken from the reply even when Sucesso is false, so it
    /// never keeps a value from an earlier lookup; avancar stores it only on success.
    /// </summary>
    private bool consultarConferencia() {
      // Resetando as cariaveis usadas no controle do sistema
      this.codigoConferencia = 0;

      this.Enabled = false;
      Application.DoEvents();

      try {
        String tipoDoLocalizador;

        // Index 0 is the first item added, LOCALIZADOR, sent as "L"; CODIGO or any other index
        // sends "C".
        if(this.cbTipo.SelectedIndex == 0) {
          tipoDoLocalizador = "L";
        }
        else {
          tipoDoLocalizador = "C";
        }

        Protocolo.RespostaConsultaConferencia resposta = Protocolo.ProtocoloHelper.consultarConferencia(this.txtID.Text, tipoDoLocalizador);
        this.codigoConferencia = resposta.CodigoConferencia;

        if(resposta.Sucesso) {
          return true;
        }
        else {
          GUIUtils.Erro(resposta.MensagemErro);
          GUIUtils.Foco(this.txtID);
          return false;
        }
      }
      catch(Exception exc) {
        GUIUtils.Erro("Falha ao solicitar os dados da conferência:" + exc.Message);
        GUIUtils.Foco(this.txtID);

        return false;
      }
      finally {
        this.Enabled = true;
        Application.DoEvents();
      }
    }

    /// <summary>
    /// validarDados runs first, so an empty ID never reaches the server.
    /// </summary>
    private void avancar() {
      if(validarDados() && consultarConferencia()) {
        Configuracoes.ConfiguracaoConferencia.getInstance().setCodigoConferencia(this.codigoConferencia);
        Configuracoes.ConfiguracaoConferencia.getInstance().setIDConferencia(this.txtID.Text);

        GUIUtils.ExibirDialogo(new FormDigitacaoConferencia());

        //Reinicio os campos;
        this.txtID.Text = "";
        GUIUtils.Foco(this.txtID);
      }
    }

    #region CONTROLES
    private void aoClicarEmAvancar(object sender, EventArgs e) {
      avancar();
    }

    private void txtID_KeyPress(object sender, KeyPressEventArgs e) {
      if(e.KeyChar == '\r') {
        avancar();
      }
    }
    #endregion
  }
}
