using System;
using System.Windows.Forms;
using Configuracoes;
using Utils;
using Protocolo;
using Coletor;
namespace Formularios
{
    public partial class FormPrincipal : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only disposed when non-null; InitializeComponent never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.TabControl tcMenu;
        private System.Windows.Forms.TabPage tsEstoque;
        private System.Windows.Forms.TabPage tsPreco;
        private System.Windows.Forms.Button btRequisicaoConsumo;
        private System.Windows.Forms.Button btTransferenciaLocais;
        private System.Windows.Forms.Button btAjuste;
        private System.Windows.Forms.Button btInventario;
        private System.Windows.Forms.Button btConferenciaPreco;
        private System.Windows.Forms.TabPage tsConsultas;
        private System.Windows.Forms.Button btConsultaProduto;
        private System.Windows.Forms.TabPage tsConfiguracao;
        private System.Windows.Forms.Button btConfigurar;
        private System.Windows.Forms.TabPage tsConferencia;
        private System.Windows.Forms.Button btConferenciaSaida;
        private System.Windows.Forms.Button btConferenciaEntrada;
        private System.Windows.Forms.TabPage tsSobre;
        private System.Windows.Forms.Label lbGrupo;
        private System.Windows.Forms.Label lbEmpresa;
        private System.Windows.Forms.Label lbVersao;
        private System.Windows.Forms.Button btConsultarEstoque;
        private System.Windows.Forms.Button btConsultaEnderecamento;
        private System.Windows.Forms.Button btRequisicaoAbastecimento;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.tcMenu = new System.Windows.Forms.TabControl();
            this.tsConferencia = new System.Windows.Forms.TabPage();
            this.btConferenciaSaida = new System.Windows.Forms.Button();
            this.btConferenciaEntrada = new System.Windows.Forms.Button();
            this.tsEstoque = new System.Windows.Forms.TabPage();
            this.btRequisicaoConsumo = new System.Windows.Forms.Button();
            this.btTransferenciaLocais = new System.Windows.Forms.Button();
            this.btAjuste = new System.Windows.Forms.Button();
            this.btInventario = new System.Windows.Forms.Button();
            this.tsPreco = new System.Windows.Forms.TabPage();
            this.btConferenciaPreco = new System.Windows.Forms.Button();
            this.tsConsultas = new System.Windows.Forms.TabPage();
            this.btConsultaEnderecamento = new System.Windows.Forms.Button();
            this.btConsultarEstoque = new System.Windows.Forms.Button();
            this.btConsultaProduto = new System.Windows.Forms.Button();
            this.tsConfiguracao = new System.Windows.Forms.TabPage();
            this.btConfigurar = new System.Windows.Forms.Button();
            this.tsSobre = new System.Windows.Forms.TabPage();
            this.lbGrupo = new System.Windows.Forms.Label();
            this.lbEmpresa = new System.Windows.Forms.Label();
            this.lbVersao = new System.Windows.Forms.Label();
            this.btRequisicaoAbastecimento = new System.Windows.Forms.Button();
            this.tcMenu.SuspendLayout();
            this.tsConferencia.SuspendLayout();
            this.tsEstoque.SuspendLayout();
            this.tsPreco.SuspendLayout();
            this.tsConsultas.SuspendLayout();
            this.tsConfiguracao.SuspendLayout();
            this.tsSobre.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 431);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(638, 24);
            // 
            // tcMenu
            // 
            this.tcMenu.Controls.Add(this.tsConferencia);
            this.tcMenu.Controls.Add(this.tsEstoque);
            this.tcMenu.Controls.Add(this.tsPreco);
            this.tcMenu.Controls.Add(this.tsConsultas);
            this.tcMenu.Controls.Add(this.tsConfiguracao);
            this.tcMenu.Controls.Add(this.tsSobre);
            this.tcMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMenu.Location = new System.Drawing.Point(0, 0);
            this.tcMenu.Name = "tcMenu";
            this.tcMenu.SelectedIndex = 0;
            this.tcMenu.Size = new System.Drawing.Size(638, 431);
            this.tcMenu.TabIndex = 11;
            // 
            // tsConferencia
            // 
            this.tsConferencia.Controls.Add(this.btConferenciaSaida);
            this.tsConferencia.Controls.Add(this.btConferenciaEntrada);
            this.tsConferencia.Location = new System.Drawing.Point(4, 25);
            this.tsConferencia.Name = "tsConferencia";
            this.tsConferencia.Size = new System.Drawing.Size(630, 402);
            this.tsConferencia.Text = "CONFERÊNCIA";
            // 
            // btConferenciaSaida
            // 
            this.btConferenciaSaida.Dock = System.Windows.Forms.DockStyle.Top;
            this.btConferenciaSaida.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btConferenciaSaida.Location = new System.Drawing.Point(0, 35);
            this.btConferenciaSaida.Name = "btConferenciaSaida";
            this.btConferenciaSaida.Size = new System.Drawing.Size(630, 35);
            this.btConferenciaSaida.TabIndex = 8;
            this.btConferenciaSaida.Text = "SAÍDA";
            this.btConferenciaSaida.Click += new System.EventHandler(this.btConferenciaSaida_Click);
            // 
            // btConferenciaEntrada
            // 
            this.btConferenciaEntrada.Dock = System.Windows.Forms.DockStyle.Top;
            this.btConferenciaEntrada.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btConferenciaEntrada.Location = new System.Drawing.Point(0, 0);
            this.btConferenciaEntrada.Name = "btConferenciaEntrada";
            this.btConferenciaEntrada.Size = new System.Drawing.Size(630, 35);
            this.btConferenciaEntrada.TabIndex = 7;
            this.btConferenciaEntrada.Text = "ENTRADA";
            this.btConferenciaEntrada.Click += new System.EventHandler(this.btConferenciaEntrada_Click);
            // 
            // tsEstoque
            // 
            this.tsEstoque.Controls.Add(this.btRequisicaoAbastecimento);
            this.tsEstoque.Controls.Add(this.btRequisicaoConsumo);
            this.tsEstoque.Controls.Add(this.btTransferenciaLocais);
            this.tsEstoque.Controls.Add(this.btAjuste);
            this.tsEstoque.Controls.Add(this.btInventario);
            this.tsEstoque.Location = new System.Drawing.Point(4, 25);
            this.tsEstoque.Name = "tsEstoque";
            this.tsEstoque.Size = new System.Drawing.Size(630, 402);
            this.tsEstoque.Text = "ESTOQUE";
            // 
            // btRequisicaoConsumo
            // 
            this.btRequisicaoConsumo.Dock = System.Windows.Forms.DockStyle.Top;
            this.btRequisicaoConsumo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btRequisicaoConsumo.Location = new System.Drawing.Point(0, 105);
            this.btRequisicaoConsumo.Name = "btRequisicaoConsumo";
            this.btRequisicaoConsumo.Size = new System.Drawing.Size(630, 35);
            this.btRequisicaoConsumo.TabIndex = 11;
            this.btRequisicaoConsumo.Text = "REQUIS. DE CONSUMO";
            this.btRequisicaoConsumo.Click += new System.EventHandler(this.btRequisicaoConsumo_Click);
            // 
            // btTransferenciaLocais
            // 
            this.btTransferenciaLocais.Dock = System.Windows.Forms.DockStyle.Top;
            this.btTransferenciaLocais.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btTransferenciaLocais.Location = new System.Drawing.Point(0, 70);
            this.btTransferenciaLocais.Name = "btTransferenciaLocais";
            this.btTransferenciaLocais.Size = new System.Drawing.Size(630, 35);
            this.btTransferenciaLocais.TabIndex = 10;
            this.btTransferenciaLocais.Text = "TRANSF. ENTRE LOCAIS";
            this.btTransferenciaLocais.Click += new System.EventHandler(this.btTransferenciaLocais_Click);
            // 
            // btAjuste
            // 
            this.btAjuste.Dock = System.Windows.Forms.DockStyle.Top;
            this.btAjuste.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btAjuste.Location = new System.Drawing.Point(0, 35);
            this.btAjuste.Name = "btAjuste";
            this.btAjuste.Size = new System.Drawing.Size(630, 35);
            this.btAjuste.TabIndex = 7;
            this.btAjuste.Text = "AJUSTE DE ESTOQUE";
            this.btAjuste.Click += new System.EventHandler(this.btAjuste_Click);
            // 
            // btInventario
            // 
            this.btInventario.Dock = System.Windows.Forms.DockStyle.Top;
            this.btInventario.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btInventario.Location = new System.Drawing.Point(0, 0);
            this.btInventario.Name = "btInventario";
            this.btInventario.Size = new System.Drawing.Size(630, 35);
            this.btInventario.TabIndex = 5;
            this.btInventario.Text = "INVENTÁRIO";
            this.btInventario.Click += new System.EventHandler(this.btInventario_Click);
            // 
            // tsPreco
            // 
            this.tsPreco.Controls.Add(this.btConferenciaPreco);
            this.tsPreco.Location = new System.Drawing.Point(4, 25);
            this.tsPreco.Name = "tsPreco";
            this.tsPreco.Size = new System.Drawing.Size(630, 402);
            this.tsPreco.Text = "PREÇO";
            // 
            // btConferenciaPreco
            // 
            this.btConferenciaPreco.Dock = System.Windows.Forms.DockStyle.Top;
            this.btConferenciaPreco.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btConferenciaPreco.Location = new System.Drawing.Point(0, 0);
            this.btConferenciaPreco.Name = "btConferenciaPreco";
            this.btConferenciaPreco.Size = new System.Drawing.Size(630, 25);
            this.btConferenciaPreco.TabIndex = 7;
            this.btConferenciaPreco.Text = "CONFERÊNCIA DE PREÇO";
            this.btConferenciaPreco.Click += new System.EventHandler(this.btConferenciaPreco_Click);
            // 
            // tsConsultas
            // 
            this.tsConsultas.Controls.Add(this.btConsultaEnderecamento);
            this.tsConsultas.Controls.Add(this.btConsultarEstoque);
            this.tsConsultas.Controls.Add(this.btConsultaProduto);
            this.tsConsultas.Location = new System.Drawing.Point(4, 25);
            this.tsConsultas.Name = "tsConsultas";
            this.tsConsultas.Size = new System.Drawing.Size(630, 402);
            this.tsConsultas.Text = "CONSULTA";
            // 
            // btConsultaEnderecamento
            // 
            this.btConsultaEnderecamento.Dock = System.Windows.Forms.DockStyle.Top;
            this.btConsultaEnderecamento.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btConsultaEnderecamento.Location = new System.Drawing.Point(0, 50);
            this.btConsultaEnderecamento.Name = "btConsultaEnderecamento";
            this.btConsultaEnderecamento.Size = new System.Drawing.Size(630, 25);
            this.btConsultaEnderecamento.TabIndex = 6;
            this.btConsultaEnderecamento.Text = "ENDEREÇAMENTO";
            this.btConsultaEnderecamento.Click += new System.EventHandler(this.ConsultarEnderecamento);
            // 
            // btConsultarEstoque
            // 
            this.btConsultarEstoque.Dock = System.Windows.Forms.DockStyle.Top;
            this.btConsultarEstoque.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btConsultarEstoque.Location = new System.Drawing.Point(0, 25);
            this.btConsultarEstoque.Name = "btConsultarEstoque";
            this.btConsultarEstoque.Size = new System.Drawing.Size(630, 25);
            this.btConsultarEstoque.TabIndex = 5;
            this.btConsultarEstoque.Text = "CONSULTA ESTOQUE";
            this.btConsultarEstoque.Click += new System.EventHandler(this.consultarEstoque);
            // 
            // btConsultaProduto
            // 
            this.btConsultaProduto.Dock = System.Windows.Forms.DockStyle.Top;
            this.btConsultaProduto.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btConsultaProduto.Location = new System.Drawing.Point(0, 0);
            this.btConsultaProduto.Name = "btConsultaProduto";
            this.btConsultaProduto.Size = new System.Drawing.Size(630, 25);
            this.btConsultaProduto.TabIndex = 4;
            this.btConsultaProduto.Text = "CONSULTA PRODUTO";
            this.btConsultaProduto.Click += new System.EventHandler(this.consultarProduto);
            // 
            // tsConfiguracao
            // 
            this.tsConfiguracao.Controls.Add(this.btConfigurar);
            this.tsConfiguracao.Location = new System.Drawing.Point(4, 25);
            this.tsConfiguracao.Name = "tsConfiguracao";
            this.tsConfiguracao.Size = new System.Drawing.Size(630, 402);
            this.tsConfiguracao.Text = "CONFIGURAÇÃO";
            // 
            // btConfigurar
            // 
            this.btConfigurar.Dock = System.Windows.Forms.DockStyle.Top;
            this.btConfigurar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btConfigurar.Location = new System.Drawing.Point(0, 0);
            this.btConfigurar.Name = "btConfigurar";
            this.btConfigurar.Size = new System.Drawing.Size(630, 25);
            this.btConfigurar.TabIndex = 1;
            this.btConfigurar.Text = "CONFIGURAÇÃO";
            this.btConfigurar.Click += new System.EventHandler(this.configurar);
            // 
            // tsSobre
            // 
            this.tsSobre.Controls.Add(this.lbGrupo);
            this.tsSobre.Controls.Add(this.lbEmpresa);
            this.tsSobre.Controls.Add(this.lbVersao);
            this.tsSobre.Location = new System.Drawing.Point(4, 25);
            this.tsSobre.Name = "tsSobre";
            this.tsSobre.Size = new System.Drawing.Size(630, 402);
            this.tsSobre.Text = "SOBRE";
            // 
            // lbGrupo
            // 
            this.lbGrupo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbGrupo.Location = new System.Drawing.Point(0, 382);
            this.lbGrupo.Name = "lbGrupo";
            this.lbGrupo.Size = new System.Drawing.Size(630, 20);
            this.lbGrupo.Text = "GRUPO CASA BELVINOR";
            this.lbGrupo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbEmpresa
            // 
            this.lbEmpresa.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbEmpresa.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Regular);
            this.lbEmpresa.Location = new System.Drawing.Point(0, 26);
            this.lbEmpresa.Name = "lbEmpresa";
            this.lbEmpresa.Size = new System.Drawing.Size(630, 26);
            this.lbEmpresa.Text = "WELNEVIK SISTEMAS";
            this.lbEmpresa.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbVersao
            // 
            this.lbVersao.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbVersao.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Regular);
            this.lbVersao.Location = new System.Drawing.Point(0, 0);
            this.lbVersao.Name = "lbVersao";
            this.lbVersao.Size = new System.Drawing.Size(630, 26);
            this.lbVersao.Text = "VERSÃO 6.5";
            this.lbVersao.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btRequisicaoAbastecimento
            // 
            this.btRequisicaoAbastecimento.Dock = System.Windows.Forms.DockStyle.Top;
            this.btRequisicaoAbastecimento.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btRequisicaoAbastecimento.Location = new System.Drawing.Point(0, 140);
            this.btRequisicaoAbastecimento.Name = "btRequisicaoAbastecimento";
            this.btRequisicaoAbastecimento.Size = new System.Drawing.Size(630, 35);
            this.btRequisicaoAbastecimento.TabIndex = 12;
            this.btRequisicaoAbastecimento.Text = "REQUIS. DE ABAST.";
            this.btRequisicaoAbastecimento.Click += new System.EventHandler(this.btRequisicaoAbastecimento_Click);
            // 
            // FormPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.tcMenu);
            this.Controls.Add(this.statusBar);
            this.Font = new System.Drawing.Font("Arial", 40F, System.Drawing.FontStyle.Regular);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormPrincipal";
            this.Text = "WELNEVIK Coletor v6.5";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormPrincipal_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aoPressionarTeclaEsc);
            this.tcMenu.ResumeLayout(false);
            this.tsConferencia.ResumeLayout(false);
            this.tsEstoque.ResumeLayout(false);
            this.tsPreco.ResumeLayout(false);
            this.tsConsultas.ResumeLayout(false);
            this.tsConfiguracao.ResumeLayout(false);
            this.tsSobre.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
