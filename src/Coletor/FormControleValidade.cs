/*
 * A dialog that splits a product's total quantity into rows of quantity and expiry date, held in
 * the Validades table and shown in the grid. The caller passes the total and product name through
 * setDados and a callback through setEventoSalvarValidades. Each entry, from the + button or from
 * Enter in the date picker, is checked on its own against the total and then together with the
 * running sum. Once the rows add up to the total, the form offers to close, builds a
 * ControlesValidade list from the rows and hands it to the callback.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Utils;
using System.Data;
using Tipos;

namespace Coletor 
{
	public class FormControleValidade : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Data.DataTable Validades;
		private System.Data.DataColumn ColunaQuantidade;
		private System.Data.DataColumn ColunaValidade;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtQuantidade;
		private System.Windows.Forms.Label lbTipoQuantidade;
		private System.Windows.Forms.Button btSalvar;
		private System.Windows.Forms.DataGrid dgValidades;
		private System.Windows.Forms.Button btRemover;
		private System.Windows.Forms.DateTimePicker dtpValidade;
		private System.Windows.Forms.Label lbProduto;
		private System.Windows.Forms.Label lbQuantidade;
		private System.Windows.Forms.DataGridTableStyle dgtValidades;
		private System.Windows.Forms.DataGridTextBoxColumn scQuantidade;
		private System.Windows.Forms.DataGridTextBoxColumn scValidade;
		private System.Windows.Forms.Button btEncerrar;

		private string produto; 
		/// <summary>
		/// Target that the rows must add up to; it is set by setDados and stays zero until then.
		/// </summary>
		private double quantidadeTotal; 
		/// <summary>
		/// Receives the finished rows; EncerrarDeVerdade refuses to close while it is null.
		/// </summary>
		private EventoSalvarValidades eventoSalvarValidades;
		// Sums of fractional quantities differ from the total only by rounding noise far below this.
		private const double MARGEM = 0.0001;

		protected override void Dispose( bool disposing )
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
		
		#region Código gerado pelo Windows Form Designer
		private void InitializeComponent()
		{
			this.Validades = new System.Data.DataTable();
			this.ColunaQuantidade = new System.Data.DataColumn();
			this.ColunaValidade = new System.Data.DataColumn();
			this.label3 = new System.Windows.Forms.Label();
			this.txtQuantidade = new System.Windows.Forms.TextBox();
			this.lbTipoQuantidade = new System.Windows.Forms.Label();
			this.btSalvar = new System.Windows.Forms.Button();
			this.dgValidades = new System.Windows.Forms.DataGrid();
			this.dgtValidades = new System.Windows.Forms.DataGridTableStyle();
			this.scQuantidade = new System.Windows.Forms.DataGridTextBoxColumn();
			this.scValidade = new System.Windows.Forms.DataGridTextBoxColumn();
			this.btRemover = new System.Windows.Forms.Button();
			this.dtpValidade = new System.Windows.Forms.DateTimePicker();
			this.lbProduto = new System.Windows.Forms.Label();
			this.lbQuantidade = new System.Windows.Forms.Label();
			this.btEncerrar = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.Validades)).BeginInit();
			this.SuspendLayout();
			// 
			// Validades
			// 
			this.Validades.Columns.AddRange(new System.Data.DataColumn[] {
																																			 this.ColunaQuantidade,
																																			 this.ColunaValidade});
			this.Validades.DisplayExpression = "";
			this.Validades.Prefix = "";
			this.Validades.TableName = "Validades";
			// 
			// ColunaQuantidade
			// 
			this.ColunaQuantidade.Caption = "Quantidade";
			this.ColunaQuantidade.ColumnMapping = System.Data.MappingType.Element;
			this.ColunaQuantidade.ColumnName = "ColunaQuantidade";
			this.ColunaQuantidade.DataType = typeof(double);
			this.ColunaQuantidade.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
			this.ColunaQuantidade.Expression = "";
			this.ColunaQuantidade.Prefix = "";
			// 
			// ColunaValidade
			// 
			this.ColunaValidade.Caption = "Validade";
			this.ColunaValidade.ColumnMapping = System.Data.MappingType.Element;
			this.ColunaValidade.ColumnName = "ColunaValidade";
			this.ColunaValidade.DataType = typeof(string);
			this.ColunaValidade.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
			this.ColunaValidade.Expression = "";
			this.ColunaValidade.Prefix = "";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(450, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 19);
			this.label3.Text = "Validade:";
			// 
			// txtQuantidade
			// 
			this.txtQuantidade.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtQuantidade.Location = new System.Drawing.Point(7, 70);
			this.txtQuantidade.MaxLength = 10;
			this.txtQuantidade.Name = "txtQuantidade";
			this.txtQuantidade.Size = new System.Drawing.Size(442, 23);
			this.txtQuantidade.TabIndex = 0;
			this.txtQuantidade.Text = "0";
			this.txtQuantidade.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IrAoProximoControle);
			// 
			// lbTipoQuantidade
			// 
			this.lbTipoQuantidade.Location = new System.Drawing.Point(7, 54);
			this.lbTipoQuantidade.Name = "lbTipoQuantidade";
			this.lbTipoQuantidade.Size = new System.Drawing.Size(41, 16);
			this.lbTipoQuantidade.Text = "Qtd.:";
			// 
			// btSalvar
			// 
			this.btSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btSalvar.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btSalvar.Location = new System.Drawing.Point(562, 68);
			this.btSalvar.Name = "btSalvar";
			this.btSalvar.Size = new System.Drawing.Size(34, 25);
			this.btSalvar.TabIndex = 3;
			this.btSalvar.Text = "+";
			this.btSalvar.Click += new System.EventHandler(this.Salvar);
			// 
			// dgValidades
			// 
			this.dgValidades.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgValidades.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
			this.dgValidades.DataSource = this.Validades;
			this.dgValidades.Location = new System.Drawing.Point(7, 96);
			this.dgValidades.Name = "dgValidades";
			this.dgValidades.Size = new System.Drawing.Size(624, 322);
			this.dgValidades.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																																														 this.dgtValidades});
			this.dgValidades.TabIndex = 2;
			// 
			// dgtValidades
			// 
			this.dgtValidades.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																																																	 this.scQuantidade,
																																																	 this.scValidade});
			this.dgtValidades.MappingName = "Validades";
			// 
			// scQuantidade
			// 
			this.scQuantidade.Format = "";
			this.scQuantidade.FormatInfo = null;
			this.scQuantidade.HeaderText = "Quantidade";
			this.scQuantidade.MappingName = "ColunaQuantidade";
			this.scQuantidade.Width = 65;
			// 
			// scValidade
			// 
			this.scValidade.Format = "dd/mm/yyyy";
			this.scValidade.FormatInfo = null;
			this.scValidade.HeaderText = "Validade";
			this.scValidade.MappingName = "ColunaValidade";
			this.scValidade.Width = 100;
			// 
			// btRemover
			// 
			this.btRemover.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btRemover.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btRemover.Location = new System.Drawing.Point(598, 68);
			this.btRemover.Name = "btRemover";
			this.btRemover.Size = new System.Drawing.Size(32, 25);
			this.btRemover.TabIndex = 4;
			this.btRemover.Text = "-";
			this.btRemover.Click += new System.EventHandler(this.Remover);
			// 
			// dtpValidade
			// 
			this.dtpValidade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dtpValidade.CustomFormat = "dd/MM/yyyy";
			this.dtpValidade.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpValidade.Location = new System.Drawing.Point(453, 69);
			this.dtpValidade.Name = "dtpValidade";
			this.dtpValidade.Size = new System.Drawing.Size(105, 24);
			this.dtpValidade.TabIndex = 1;
			this.dtpValidade.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RealizarInsercao);
			// 
			// lbProduto
			// 
			this.lbProduto.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbProduto.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbProduto.ForeColor = System.Drawing.Color.Blue;
			this.lbProduto.Location = new System.Drawing.Point(0, 0);
			this.lbProduto.Name = "lbProduto";
			this.lbProduto.Size = new System.Drawing.Size(638, 31);
			this.lbProduto.Text = "Produto";
			this.lbProduto.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbQuantidade
			// 
			this.lbQuantidade.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbQuantidade.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbQuantidade.ForeColor = System.Drawing.Color.Blue;
			this.lbQuantidade.Location = new System.Drawing.Point(0, 31);
			this.lbQuantidade.Name = "lbQuantidade";
			this.lbQuantidade.Size = new System.Drawing.Size(638, 23);
			this.lbQuantidade.Text = "Qtd. Total: 300";
			this.lbQuantidade.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btEncerrar
			// 
			this.btEncerrar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btEncerrar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btEncerrar.Location = new System.Drawing.Point(7, 424);
			this.btEncerrar.Name = "btEncerrar";
			this.btEncerrar.Size = new System.Drawing.Size(624, 25);
			this.btEncerrar.TabIndex = 8;
			this.btEncerrar.Text = "ENCERRAR";
			this.btEncerrar.Click += new System.EventHandler(this.Encerrar);
			// 
			// FormControleValidade
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.btEncerrar);
			this.Controls.Add(this.lbQuantidade);
			this.Controls.Add(this.lbProduto);
			this.Controls.Add(this.dtpValidade);
			this.Controls.Add(this.btRemover);
			this.Controls.Add(this.dgValidades);
			this.Controls.Add(this.btSalvar);
			this.Controls.Add(this.txtQuantidade);
			this.Controls.Add(this.lbTipoQuantidade);
			this.Controls.Add(this.label3);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormControleValidade";
			this.Text = "Controle de Validade";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			((System.ComponentModel.ISupportInitialize)(this.Validades)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public FormControleValidade()
		{
			InitializeComponent();	
			Validades.Rows.Clear();
			this.dtpValidade.Value = DateTime.Now;
			GUIUtils.Foco(this.txtQuantidade);
		}

		public void setDados(double _quantidadeTotal, string _produto)
		{     
			this.quantidadeTotal = _quantidadeTotal;
			this.produto = _produto;

			this.lbProduto.Text = this.produto;
			this.lbQuantidade.Text = "Qtd. Total: " + Convert.ToString(this.quantidadeTotal);
		}

		public void setEventoSalvarValidades(EventoSalvarValidades _eventoSalvarValidades)
		{
			this.eventoSalvarValidades = _eventoSalvarValidades;
		}

		/// <summary>
		/// Shows an error and returns false unless the rows sum to the total within MARGEM; it is
		/// the last check before the rows go to the callback.
		/// </summary>
		private bool validarQuantidadeTotal()
		{
			if (!QuantidadeTotalAtingida())
			{
				GUIUtils.Erro("Quantidade total informada não confere com a digitada");
				GUIUtils.Foco(txtQuantidade);
				return false;
			}
			return true;
		}

		private bool QuantidadeTotalAtingida()
		{
			// Compared with a margin, since fractional parts such as 0.1 + 0.2 never sum to exactly
			// 0.3.
			return (Math.Abs(this.quantidadeTotal - SomaQuantidades()) < MARGEM);
		}

		private double SomaQuantidades()
		{
			double quantidade = 0;
			for (int i = 0; i < Validades.Rows.Count; i++)
			{
				quantidade += Convert.ToDouble(Validades.Rows[i]["ColunaQuantidade"]);
			}
			return quantidade;
		}

		/// <summary>
		/// The format check runs first, so the conversion below only sees text that already parsed.
		/// An entry equal to the total passes: with a total of 10, 10 is accepted and 10.5 is
		/// rejected.
		/// </summary>
		private bool validarDados()
		{
			if (validarQuantidade())
			{
				// Checks only the single entry against the total; the running sum is checked
				// separately.
				if (Convert.ToDouble(txtQuantidade.Text) > quantidadeTotal)
				{
					GUIUtils.Erro("Quantidade ultrapassa limite");
					GUIUtils.Foco(txtQuantidade);
					return false;	
				}
				return true;
			}
			return false;
		}

		private void limparControles()
		{
			// Empties the box instead of restoring the designer's 0, so the next quantity must be
			// typed.
			this.txtQuantidade.Text = String.Empty;  
			dtpValidade.Value = DateTime.Now;
		}

		private void InserirQuantidadeValidade()
		{
			try
			{
				DataRow NovaLinha = Validades.NewRow();
				// The text goes into a double column, so the table converts it; a failed
				// conversion lands in the catch below.
				NovaLinha["ColunaQuantidade"] = txtQuantidade.Text;
				NovaLinha["ColunaValidade"] = dtpValidade.Value.ToString("dd/MM/yyyy");
				Validades.Rows.Add(NovaLinha);

				// Reaching the total right after adding a row offers to close at once, e.g. a
				// total of 10 with rows of 4 and 6.
				if (QuantidadeTotalAtingida())
				{
					EncerrarDeVerdade();
				}
			}
			catch(Exception ex)
			{
				GUIUtils.Erro("Não foi possível inserir digitação. Detalhes: " + ex.Message);
			}
			finally
			{
				// Runs even when the insertion fails, so the inputs are reset either way.
				limparControles();
				GUIUtils.Foco(txtQuantidade);
			}
		}		

		private void RealizarInsercao(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter checks the running sum as the button does, so the rows never exceed the total.
			if (e.KeyChar == (char) Keys.Enter)
			{
				if (validarDados() && validarQuantidadeMaisQuantidadesDigitadas())
				{
					InserirQuantidadeValidade();
				}
			}
		}

		/// <summary>
		/// Same two checks as Enter in the date picker, in the same order.
		/// </summary>
		private void Salvar(object sender, System.EventArgs e)
		{
			if ((validarDados()) &&
				(validarQuantidadeMaisQuantidadesDigitadas()))
			{
				InserirQuantidadeValidade();
			}
		}		

		private bool validarQuantidade()
		{
			if (String.IsNullOrEmpty(txtQuantidade.Text))
			{
				GUIUtils.Mensagem("Informe a quantidade");
				GUIUtils.Foco(txtQuantidade);
				return false;
			}

			try
			{
				Convert.ToDouble(txtQuantidade.Text);
			}
			catch
			{
				GUIUtils.Mensagem("Quantidade inválida");
				GUIUtils.Foco(txtQuantidade);
				return false;
			}

			return true;
		}

		private bool validarQuantidadeMaisQuantidadesDigitadas()
		{
			// With rows of 4 and 5 and a total of 10, typing 2 gives 11, which is over the margin
			// and refused; typing 1 gives exactly 10 and passes.
			double quantidadeTotalEncontrada = (this.SomaQuantidades() + Convert.ToDouble(this.txtQuantidade.Text));
			if (quantidadeTotalEncontrada - this.quantidadeTotal >= MARGEM)
			{
				GUIUtils.Erro("Quantidade total excedida");
				GUIUtils.Foco(txtQuantidade);
				return false;
			}

			return true;
		}

		private void EncerrarDeVerdade()
		{
			// Declining keeps the rows and leaves the form open.
			if (GUIUtils.Pergunta("Deseja encerrar validação atual?"))
			{
				if (this.eventoSalvarValidades == null)
				{
					GUIUtils.Erro("Evento para salvar as validades não foi definido");
					GUIUtils.Foco(txtQuantidade);
					return;
				}

				// A split that falls short of the total is refused here, so the ENCERRAR button
				// cannot submit a partial list.
				if (validarQuantidadeTotal())
				{
					ControlesValidade controlesValidade = new ControlesValidade();
					for (int i = 0; i < Validades.Rows.Count; i++)
					{
						ControleValidade controleValidade = new ControleValidade();
						// Dates reach the callback as the dd/MM/yyyy strings stored at insertion.
						controleValidade.Definir(Convert.ToDouble(Validades.Rows[i]["ColunaQuantidade"]), Convert.ToString(Validades.Rows[i]["ColunaValidade"]));
						controlesValidade.Add(controleValidade);
					}

					this.eventoSalvarValidades(controlesValidade);
					// The form closes only after the callback returns.
					this.Close();
				}
			}
		}

		private void Encerrar(object sender, System.EventArgs e)
		{
			EncerrarDeVerdade();
		}

		private void Remover(object sender, System.EventArgs e)
		{
			// -1 means no grid row is selected; the grid's current index is then used as the table
			// row index.
			if (dgValidades.CurrentRowIndex > -1)
			{
				if (GUIUtils.Pergunta("Deseja remover o registro selecionado?"))
				{
					Validades.Rows.RemoveAt(dgValidades.CurrentRowIndex);
				}
			}
		}

		/// <summary>
		/// Enter in the quantity box only moves focus to the date picker, and only once the text
		/// parses; rows are added from the date picker or the + button.
		/// </summary>
		private void IrAoProximoControle(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char) Keys.Enter)
			{
				if (validarQuantidade())
				{
					GUIUtils.Foco(this.dtpValidade);
				}
			}
		}
	}
}
