namespace Formularios
{
    partial class FormConferenciaPreco
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbLoja = new System.Windows.Forms.ComboBox();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btRegerar = new System.Windows.Forms.Button();
            this.btConsultar = new System.Windows.Forms.Button();
            this.pnPreco = new System.Windows.Forms.Panel();
            this.pnPreco3 = new System.Windows.Forms.Panel();
            this.lbPreco3 = new System.Windows.Forms.Label();
            this.pnPreco2 = new System.Windows.Forms.Panel();
            this.lbPreco2 = new System.Windows.Forms.Label();
            this.pnPreco1 = new System.Windows.Forms.Panel();
            this.lbPreco1 = new System.Windows.Forms.Label();
            this.pnPreco.SuspendLayout();
            this.pnPreco3.SuspendLayout();
            this.pnPreco2.SuspendLayout();
            this.pnPreco1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 16);
            this.label1.Text = "Loja:";
            // 
            // cbLoja
            // 
            this.cbLoja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLoja.Location = new System.Drawing.Point(38, 5);
            this.cbLoja.Name = "cbLoja";
            this.cbLoja.Size = new System.Drawing.Size(590, 23);
            this.cbLoja.TabIndex = 16;
            this.cbLoja.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbLoja_KeyPress);
            this.cbLoja.TextChanged += new System.EventHandler(this.cbLoja_TextChanged);
            // 
            // txtDescricao
            // 
            this.txtDescricao.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescricao.Location = new System.Drawing.Point(71, 107);
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.ReadOnly = true;
            this.txtDescricao.Size = new System.Drawing.Size(556, 23);
            this.txtDescricao.TabIndex = 54;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 16);
            this.label3.Text = "Descrição:";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCodigo.Location = new System.Drawing.Point(58, 31);
            this.txtCodigo.MaxLength = 100;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(570, 23);
            this.txtCodigo.TabIndex = 53;
            this.txtCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidarConsultarProduto);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 14);
            this.label2.Text = "Produto:";
            // 
            // btRegerar
            // 
            this.btRegerar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btRegerar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btRegerar.Location = new System.Drawing.Point(0, 420);
            this.btRegerar.Name = "btRegerar";
            this.btRegerar.Size = new System.Drawing.Size(638, 35);
            this.btRegerar.TabIndex = 58;
            this.btRegerar.Text = "REGERAR ETIQUETA";
            this.btRegerar.Click += new System.EventHandler(this.btRegerar_Click);
            // 
            // btConsultar
            // 
            this.btConsultar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btConsultar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btConsultar.Location = new System.Drawing.Point(7, 60);
            this.btConsultar.Name = "btConsultar";
            this.btConsultar.Size = new System.Drawing.Size(621, 35);
            this.btConsultar.TabIndex = 61;
            this.btConsultar.Text = "CONSULTAR";
            this.btConsultar.Click += new System.EventHandler(this.btConsultar_Click);
            // 
            // pnPreco
            // 
            this.pnPreco.Controls.Add(this.pnPreco3);
            this.pnPreco.Controls.Add(this.pnPreco2);
            this.pnPreco.Controls.Add(this.pnPreco1);
            this.pnPreco.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnPreco.Location = new System.Drawing.Point(0, 327);
            this.pnPreco.Name = "pnPreco";
            this.pnPreco.Size = new System.Drawing.Size(638, 93);
            // 
            // pnPreco3
            // 
            this.pnPreco3.Controls.Add(this.lbPreco3);
            this.pnPreco3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnPreco3.Location = new System.Drawing.Point(0, 60);
            this.pnPreco3.Name = "pnPreco3";
            this.pnPreco3.Size = new System.Drawing.Size(638, 30);
            // 
            // lbPreco3
            // 
            this.lbPreco3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPreco3.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.lbPreco3.Location = new System.Drawing.Point(0, 0);
            this.lbPreco3.Name = "lbPreco3";
            this.lbPreco3.Size = new System.Drawing.Size(638, 30);
            this.lbPreco3.Text = "10,15";
            // 
            // pnPreco2
            // 
            this.pnPreco2.Controls.Add(this.lbPreco2);
            this.pnPreco2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnPreco2.Location = new System.Drawing.Point(0, 30);
            this.pnPreco2.Name = "pnPreco2";
            this.pnPreco2.Size = new System.Drawing.Size(638, 30);
            // 
            // lbPreco2
            // 
            this.lbPreco2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPreco2.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.lbPreco2.Location = new System.Drawing.Point(0, 0);
            this.lbPreco2.Name = "lbPreco2";
            this.lbPreco2.Size = new System.Drawing.Size(638, 30);
            this.lbPreco2.Text = "10,15";
            // 
            // pnPreco1
            // 
            this.pnPreco1.Controls.Add(this.lbPreco1);
            this.pnPreco1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnPreco1.Location = new System.Drawing.Point(0, 0);
            this.pnPreco1.Name = "pnPreco1";
            this.pnPreco1.Size = new System.Drawing.Size(638, 30);
            // 
            // lbPreco1
            // 
            this.lbPreco1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPreco1.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.lbPreco1.Location = new System.Drawing.Point(0, 0);
            this.lbPreco1.Name = "lbPreco1";
            this.lbPreco1.Size = new System.Drawing.Size(638, 30);
            this.lbPreco1.Text = "10,15";
            // 
            // FormConferenciaPreco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.pnPreco);
            this.Controls.Add(this.btConsultar);
            this.Controls.Add(this.btRegerar);
            this.Controls.Add(this.txtDescricao);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCodigo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbLoja);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConferenciaPreco";
            this.Text = "Conferência de Preço";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnPreco.ResumeLayout(false);
            this.pnPreco3.ResumeLayout(false);
            this.pnPreco2.ResumeLayout(false);
            this.pnPreco1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbLoja;
        private System.Windows.Forms.TextBox txtDescricao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btRegerar;
        private System.Windows.Forms.Button btConsultar;
        private System.Windows.Forms.Panel pnPreco;
        private System.Windows.Forms.Panel pnPreco3;
        private System.Windows.Forms.Label lbPreco3;
        private System.Windows.Forms.Panel pnPreco2;
        private System.Windows.Forms.Panel pnPreco1;
        private System.Windows.Forms.Label lbPreco1;
        private System.Windows.Forms.Label lbPreco2;
    }
}
