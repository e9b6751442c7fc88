/*
 * Lets an operator pick a store and a product code, then shows the product's description and its
 * stock locations in a grid. The constructor reads the operator code, loads the store list and
 * sets focus. The Enter key in the code box and the CONSULTAR button both run the same validation,
 * followed by the same query. The query asks the server for the product first and, only when that
 * succeeds, asks for its addresses, filling the DataTable the grid is bound to. All server calls
 * run on the UI thread, with DoEvents letting the screen repaint before each blocking call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Utils;
using Configuracoes;
using Protocolo;
using Tipos;

namespace Formularios
{
    /// <summary>
    /// Consulta dos endereços de estoque de um produto
    /// </summary>
    public class FormConsultaEnderecamento : Form
    {

        /// <summary>
        /// Operator code taken from DadosSistema, which the login form fills on success; the store
        /// listing is requested with it.
        /// </summary>
        private string codigoOperador;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Backing table for the grid. dgEnderecos uses it as DataSource and its table style maps
        /// by the name "Enderecos", while realizarConsulta writes rows by the column names "Local"
        /// and "Endereco", so renaming either side breaks the display.
        /// </summary>
        private System.Data.DataTable Enderecos;
        private System.Data.DataColumn ColunaLocal;
        private System.Data.DataColumn ColunaEndereco;
        private System.Windows.Forms.ComboBox cbLoja;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btConsultar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDescricao;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGrid dgEnderecos;
        private System.Windows.Forms.DataGridTableStyle dgEnderecosData;
        private System.Windows.Forms.DataGridTextBoxColumn scLocal;
        private System.Windows.Forms.DataGridTextBoxColumn ScEndereco;

        public FormConsultaEnderecamento()
        {
            // This must run first because every control and the table are created here. The
            // operator code is read next, before configurar needs it. focoInicial comes last
            // because configurar may disable the store box.
            InitializeComponent();
            codigoOperador = DadosSistema.getInstance().getCodigoOperador();
            Enderecos.Rows.Clear();
            configurar();
            focoInicial();
        }

        /// <summary>
        /// Foco inicial da tela
        /// </summary>
        private void focoInicial()
        {
            // The store box is disabled when the listing returned exactly one store, so focus then
            // goes straight to the product code.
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
        /// Carregar as lojas
        /// </summary>
        private void configurar()
        {
            cbLoja.Items.Clear();
            try
            {
                // Lets pending paint messages run before the blocking server call.
                Application.DoEvents();
                RespostaListagemLojas respostaLojas = ProtocoloHelper.listarLojas(codigoOperador);

                if (respostaLojas.Sucesso)
                {
                    foreach (string loja in respostaLojas.Lojas)
                    {
                        cbLoja.Items.Add(loja);
                    }

                    // With a single store it is preselected and locked, so the operator never has
                    // to choose it.
                    if (cbLoja.Items.Count == 1)
                    {
                        cbLoja.SelectedIndex = 0;
                        cbLoja.Enabled = false;
                    }


                }

            }
            catch (Exception ex)
            {
                // A failure before any store is added leaves the list empty, so validarLoja then
                // rejects every query.
                GUIUtils.Erro("Falha ao configurar: " + ex.Message);
            }
        }

        /// <summary>
        /// Retorna o código da Loja
        /// </summary>
        /// <returns></returns>
        private string getCodigoLoja()
        {
            // The store code is the first six characters of the selected item's text; an item like
            // "000123 - Centro" yields "000123". With nothing selected the result is an empty
            // string, which validarLoja treats as no store.
            if (cbLoja.SelectedIndex >= 0)
            {
                return cbLoja.Text.Substring(0, 6);
            }

            return "";
        }


        /// <summary>
        /// Retorna o tipo do Unidade(Venda ou Consumo)
        /// </summary>
        /// <returns></returns>
        private string getTipoUnidade()
        {
            // Always asks for the sale unit; no path here selects any other type.
            return "V";
        }

        /// <summary>
        /// Realiza a consulta do produto e de seus endereços
        /// </summary>
        private void realizarConsulta()
        {
            try
            {
                // The old description and rows are cleared before the call, so a failed query
                // never leaves the previous product on screen.
                txtDescricao.Text = "";
                Enderecos.Rows.Clear();
                Application.DoEvents();

                RespostaConsultaProduto resposta = ProtocoloHelper.consultarProdutos(txtCodigo.Text, getCodigoLoja(), getTipoUnidade());

                if (resposta.Sucesso)
                {
                    txtDescricao.Text = resposta.Codigo + " - " + resposta.Descricao;

                    // Addresses are looked up by the code the server returned rather than the
                    // typed text, so the grid matches the product shown in the description.
                    RespostaEnderecamentoEstoque respostaEnderecos = ProtocoloHelper.consultarEnderecosEstoque(getCodigoLoja(), resposta.Codigo);

                    // A failed address query leaves the description shown with an empty grid and
                    // its message.
                    if (respostaEnderecos.Sucesso)
                    {
                        // Each address becomes one grid row; an empty list leaves the grid empty
                        // with no message.
                        for(int i=0; i <= respostaEnderecos.Enderecos.Count-1; i++)
                        {
                            System.Data.DataRow row = Enderecos.NewRow();
                            row["Local"] = respostaEnderecos.Enderecos[i].getLocal();
                            row["Endereco"] = respostaEnderecos.Enderecos[i].getEndereco();
                            Enderecos.Rows.Add(row);
                        }
                    }
                    else
                    {
                        GUIUtils.Erro(respostaEnderecos.MensagemErro);
                    }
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
                // Runs on success, server error and exception alike, so the operator can type the
                // next code at once.
                GUIUtils.Foco(txtCodigo);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Valida a loja e o produto informados
        /// </summary>
        /// <returns></returns>
        private bool validarDados()
        {
            // Short-circuits: the product is only checked once a store is set, so at most one
            // message appears.
            return validarLoja() && validarProduto();
        }

        /// <summary>
        /// Valida o combobox loja
        /// </summary>
        /// <returns></returns>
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
        /// Valida o produto digitado
        /// </summary>
        /// <returns></returns>
        private bool validarProduto()
        {
            // An empty code also clears the description and grid, so no earlier results stay on
            // screen next to an empty box.
            if (string.IsNullOrEmpty(txtCodigo.Text))
            {
                txtDescricao.Text = "";
                Enderecos.Rows.Clear();
                GUIUtils.Mensagem("Produto inválido");
                GUIUtils.Foco(txtCodigo);
                return false;
            }

            return true;
        }

        private void ValidarConsultarProduto(object sender, KeyPressEventArgs e)
        {
            // Only the Enter key starts a query; other keys type normally.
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
            this.Enderecos = new System.Data.DataTable();
            this.ColunaLocal = new System.Data.DataColumn();
            this.ColunaEndereco = new System.Data.DataColumn();
            this.cbLoja = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btConsultar = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dgEnderecos = new System.Windows.Forms.DataGrid();
            this.dgEnderecosData = new System.Windows.Forms.DataGridTableStyle();
            this.scLocal = new System.Windows.Forms.DataGridTextBoxColumn();
            this.ScEndereco = new System.Windows.Forms.DataGridTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.Enderecos)).BeginInit();
            this.SuspendLayout();
            // 
            // Enderecos
            // 
            this.Enderecos.Columns.AddRange(new System.Data.DataColumn[] {
            this.ColunaLocal,
            this.ColunaEndereco});
            this.Enderecos.DisplayExpression = "";
            this.Enderecos.Prefix = "";
            this.Enderecos.TableName = "Enderecos";
            // 
            // ColunaLocal
            // 
            this.ColunaLocal.Caption = "Endereço";
            this.ColunaLocal.ColumnMapping = System.Data.MappingType.Attribute;
            this.ColunaLocal.ColumnName = "Local";
            this.ColunaLocal.DataType = typeof(string);
            this.ColunaLocal.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.ColunaLocal.Expression = "";
            this.ColunaLocal.Prefix = "";
            // 
            // ColunaEndereco
            // 
            this.ColunaEndereco.ColumnMapping = System.Data.MappingType.Attribute;
            this.ColunaEndereco.ColumnName = "Endereco";
            this.ColunaEndereco.DataType = typeof(string);
            this.ColunaEndereco.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.ColunaEndereco.Expression = "";
            this.ColunaEndereco.Prefix = "";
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
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(8, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 14);
            this.label4.Text = "Descrição:";
            // 
            // txtDescricao
            // 
            this.txtDescricao.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescricao.Enabled = false;
            this.txtDescricao.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.txtDescricao.Location = new System.Drawing.Point(9, 105);
            this.txtDescricao.Multiline = true;
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.ReadOnly = true;
            this.txtDescricao.Size = new System.Drawing.Size(619, 37);
            this.txtDescricao.TabIndex = 44;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(8, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 14);
            this.label5.Text = "Endereços:";
            // 
            // dgEnderecos
            // 
            this.dgEnderecos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgEnderecos.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dgEnderecos.DataSource = this.Enderecos;
            this.dgEnderecos.Location = new System.Drawing.Point(9, 162);
            this.dgEnderecos.Name = "dgEnderecos";
            this.dgEnderecos.Size = new System.Drawing.Size(619, 278);
            this.dgEnderecos.TabIndex = 54;
            this.dgEnderecos.TableStyles.Add(this.dgEnderecosData);
            // 
            // dgEnderecosData
            // 
            this.dgEnderecosData.GridColumnStyles.Add(this.scLocal);
            this.dgEnderecosData.GridColumnStyles.Add(this.ScEndereco);
            this.dgEnderecosData.MappingName = "Enderecos";
            // 
            // scLocal
            // 
            this.scLocal.Format = "";
            this.scLocal.FormatInfo = null;
            this.scLocal.HeaderText = "Local";
            this.scLocal.MappingName = "Local";
            this.scLocal.Width = 92;
            // 
            // ScEndereco
            // 
            this.ScEndereco.Format = "";
            this.ScEndereco.FormatInfo = null;
            this.ScEndereco.HeaderText = "Endereço";
            this.ScEndereco.MappingName = "Endereco";
            this.ScEndereco.Width = 102;
            // 
            // FormConsultaEnderecamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.dgEnderecos);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDescricao);
            this.Controls.Add(this.btConsultar);
            this.Controls.Add(this.txtCodigo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbLoja);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConsultaEnderecamento";
            this.Text = "Consulta Endereçamento";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.Enderecos)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
