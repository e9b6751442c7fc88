/*
 * Inventory actions menu with two buttons: one opens the inventory configuration dialog, the other
 * starts counting only when ConfiguracaoContagem holds an inventory code. Counting goes through
 * FormConfiguracoesContagem first when lot prompting is on, and straight to
 * FormDigitacaoInventario otherwise. Counting settings are reloaded from the registry every time
 * the form is activated.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Utils;

using Configuracoes;

namespace Formularios {
  public class FormAcoesInventario : Form {
    private System.ComponentModel.IContainer components;
    private Button btConfigurarContagem;
    private Button btIniciarContagem;

    public FormAcoesInventario() {
      InitializeComponent();
    }

    private void exibirDialogoContagem() {
      if(ConfiguracaoContagem.getInstance().getSolicitaLote()) {
        GUIUtils.ExibirDialogo(new FormConfiguracoesContagem());
      }
      else {
        GUIUtils.ExibirDialogo(new FormDigitacaoInventario());
      }
    }

    private void exibirDialogoConfiguracaoDoInventario() {
      GUIUtils.ExibirDialogo(new FormConfiguracoesInventario());
    }

    private void IniciarContagem(object sender, EventArgs e) {
      // An empty code and a code that was never loaded both count as not configured.
      if(ConfiguracaoContagem.getInstance().inventarioConfigurado()) {
        this.exibirDialogoContagem();
      }
      else {
        GUIUtils.Mensagem("Inventário não definido");
      }
    }

    private void Configurar(object sender, EventArgs e) {
      this.exibirDialogoConfiguracaoDoInventario();
    }

    /// <summary>
    /// The ConfiguracaoContagem constructor does not load stored values when the registry key
    /// already exists, so this reload is what fills the fields that IniciarContagem and
    /// exibirDialogoContagem read.
    /// </summary>
    private void FormAcoesInventario_Activated(object sender, EventArgs e) {
      ConfiguracaoContagem.getInstance().atualizar();
    }

    private void fechar() {
      this.Close();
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
      this.btConfigurarContagem = new System.Windows.Forms.Button();
      this.btIniciarContagem = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // btConfigurarContagem
      // 
      this.btConfigurarContagem.Dock = System.Windows.Forms.DockStyle.Top;
      this.btConfigurarContagem.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      this.btConfigurarContagem.Location = new System.Drawing.Point(0, 35);
      this.btConfigurarContagem.Name = "btConfigurarContagem";
      this.btConfigurarContagem.Size = new System.Drawing.Size(638, 35);
      this.btConfigurarContagem.TabIndex = 3;
      this.btConfigurarContagem.Text = "CONFIGURAR";
      this.btConfigurarContagem.Click += new System.EventHandler(this.Configurar);
      // 
      // btIniciarContagem
      // 
      this.btIniciarContagem.Dock = System.Windows.Forms.DockStyle.Top;
      this.btIniciarContagem.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      this.btIniciarContagem.Location = new System.Drawing.Point(0, 0);
      this.btIniciarContagem.Name = "btIniciarContagem";
      this.btIniciarContagem.Size = new System.Drawing.Size(638, 35);
      this.btIniciarContagem.TabIndex = 4;
      this.btIniciarContagem.Text = "CONTAGEM";
      this.btIniciarContagem.Click += new System.EventHandler(this.IniciarContagem);
      // 
      // FormAcoesInventario
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(638, 455);
      this.Controls.Add(this.btConfigurarContagem);
      this.Controls.Add(this.btIniciarContagem);
      this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormAcoesInventario";
      this.Text = "Ações do Inventário";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Activated += new System.EventHandler(this.FormAcoesInventario_Activated);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
