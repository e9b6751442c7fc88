/*
 * Looks up one product for a chosen store and shows its code, description and unit in read-only
 * boxes. The constructor lists the operator's stores, locks the combo when there is only one, and
 * sets focus. Enter in the code box or the CONSULTAR button then validates store and code and runs
 * the lookup. Each lookup clears the previous result first and returns focus to the code box, so
 * codes can be entered one after another.
 */
using System;
using System.Windows.Forms;
using Utils;
using Configuracoes;
using Protocolo;

namespace Formularios
{
    public class FormConsultaProduto : Form
    {
        /// <summary>
        /// Read once at construction and passed to the store listing.
        /// </summary>
        private string codigoOperador;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cbLoja;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btConsultar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCodigoProduto;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDescricao;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtUnidade;

        public FormConsultaProduto()
        {
            InitializeComponent();
            codigoOperador = DadosSistema.getInstance().getCodigoOperador();
            configurar();
            focoInicial();
        }

        private void focoInicial()
        {
            if (cbLoja.Enabled)
            {
                GUIUtils.Foco(cbLoja);
            }
            else
            {
                GUIUtils.Foco(txtCodigo);
            }
        }

        /// <summary>
        /// Fills the store combo from the server. A failed reply leaves the combo empty with no
        /// message, while an exception is reported. With a single store it is selected and
        /// disabled, so focoInicial goes straight to the code box.
        /// </summary>
        private void configurar()
        {
            cbLoja.Items.Clear();
            try
            {
                Application.DoEvents();
                RespostaListagemLojas respostaLojas = ProtocoloHelper.listarLojas(codigoOperador);
                if (respostaLojas.Sucesso)
                {
                    foreach (string loja in respostaLojas.Lojas)
                    {
                        cbLoja.Items.Add(loja);
                    }
                    if (cbLoja.Items.Count == 1)
                    {
                        cbLoja.SelectedIndex = 0;
                        cbLoja.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                GUIUtils.Erro("Falha ao configurar: " + ex.Message);
            }
        }

        /// <summary>
        /// Same six-character prefix rule as in FormConfiguracaoRequisicaoConsumo: returns an empty
        /// string when no store is selected.
        /// </summary>
        private string getCodigoLoja()
        {
            if (cbLoja.SelectedIndex >= 0)
            {
                return cbLoja.Text.Substring(0, 6);
            }
            return "";
        }

        /// <summary>
        /// Unit type sent to consultarProdutos from this screen; the consumption requisition sends
        /// "C".
        /// </summary>
        private string getTipoUnidade()
        {
            return "V";
        }

        private void limparControles()
        {
            txtCodigoProduto.Text = "";
            txtDescricao.Text = "";
            txtUnidade.Text = "";
        }

        private void realizarConsulta()
        {
            try
            {
                // Clearing before the call means a failed lookup never leaves the previous
                // product's data on screen.
                limparControles();
                Application.DoEvents();
                // The code is sent exactly as typed; validarProduto only checks that it is not
                // empty.
                RespostaConsultaProduto resposta = ProtocoloHelper.consultarProdutos(txtCodigo.Text, getCodigoLoja(), getTipoUnidade());
                if (resposta.Sucesso)
                {
                    txtCodigoProduto.Text = resposta.Codigo;
                    txtDescricao.Text = resposta.Descricao;
                    txtUnidade.Text = resposta.Unidade;
                }
                else
                {
                    GUIUtils.Erro(resposta.MensagemErro);
                }
            }
            catch (Exception ex)
            {
                GUIUtils.Erro("Falha ao consultar o produto: " + ex.Message);
            }
            finally
            {
                // Runs on success, failure and exception alike, so the next code can be typed at
                // once.
                GUIUtils.Foco(txtCodigo);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// &amp;&amp; stops at the first failure, so at most one message is shown, and a missing
        /// store is reported before an empty code.
        /// </summary>
        private bool validarDados()
        {
            return validarLoja() && validarProduto();
        }

        private bool validarLoja()
        {
            if (string.IsNullOrEmpty(getCodigoLoja()))
            {
                GUIUtils.Erro("Loja não definida");
                GUIUtils.Foco(cbLoja);
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty code also clears the result boxes, since no lookup will run to clear them.
        /// </summary>
        private bool validarProduto()
        {
            if (string.IsNullOrEmpty(txtCodigo.Text))
            {
                limparControles();
                GUIUtils.Mensagem("Produto inválido");
                GUIUtils.Foco(txtCodigo);
                return false;
            }
            return true;
        }

        private void ValidarConsultarProduto(object sender, KeyPressEventArgs e)
        {
            // '\r' is the character Enter produces in KeyPress; other keys are left to the text
            // box.
            if (e.KeyChar == '\r' && validarDados())
            {
                realizarConsulta();
            }
        }

        private void Consultar(object sender, EventArgs e)
        {
            if (validarDados())
            {
                realizarConsulta();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cbLoja = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btConsultar = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCodigoProduto = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtUnidade = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cbLoja
            // 
            this.cbLoja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLoja.Location = new System.Drawing.Point(42, 3);
            this.cbLoja.Name = "cbLoja";
            this.cbLoja.Size = new System.Drawing.Size(585, 23);
            this.cbLoja.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 19);
            this.label1.Text = "Loja:";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCodigo.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.txtCodigo.Location = new System.Drawing.Point(66, 32);
            this.txtCodigo.MaxLength = 20;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(562, 22);
            this.txtCodigo.TabIndex = 37;
            this.txtCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidarConsultarProduto);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(8, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 19);
            this.label3.Text = "Produto:";
            // 
            // btConsultar
            // 
            this.btConsultar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btConsultar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btConsultar.Location = new System.Drawing.Point(8, 60);
            this.btConsultar.Name = "btConsultar";
            this.btConsultar.Size = new System.Drawing.Size(619, 25);
            this.btConsultar.TabIndex = 41;
            this.btConsultar.Text = "CONSULTAR";
            this.btConsultar.Click += new System.EventHandler(this.Consultar);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(8, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 16);
            this.label2.Text = "Código:";
            // 
            // txtCodigoProduto
            // 
            this.txtCodigoProduto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCodigoProduto.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.txtCodigoProduto.Location = new System.Drawing.Point(9, 110);
            this.txtCodigoProduto.Name = "txtCodigoProduto";
            this.txtCodigoProduto.ReadOnly = true;
            this.txtCodigoProduto.Size = new System.Drawing.Size(619, 22);
            this.txtCodigoProduto.TabIndex = 42;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(8, 138);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 16);
            this.label4.Text = "Descrição:";
            // 
            // txtDescricao
            // 
            this.txtDescricao.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescricao.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.txtDescricao.Location = new System.Drawing.Point(9, 156);
            this.txtDescricao.Multiline = true;
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.ReadOnly = true;
            this.txtDescricao.Size = new System.Drawing.Size(619, 37);
            this.txtDescricao.TabIndex = 44;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(8, 199);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 16);
            this.label5.Text = "Unidade:";
            // 
            // txtUnidade
            // 
            this.txtUnidade.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.txtUnidade.Location = new System.Drawing.Point(9, 217);
            this.txtUnidade.Name = "txtUnidade";
            this.txtUnidade.ReadOnly = true;
            this.txtUnidade.Size = new System.Drawing.Size(120, 22);
            this.txtUnidade.TabIndex = 46;
            // 
            // FormConsultaProduto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.txtUnidade);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtDescricao);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtCodigoProduto);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btConsultar);
            this.Controls.Add(this.txtCodigo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbLoja);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConsultaProduto";
            this.Text = "Consulta Produto";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
