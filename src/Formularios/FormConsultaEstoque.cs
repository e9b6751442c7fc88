/*
 * Looks up a product's stock balance and prices for a chosen store and location through
 * ProtocoloHelper. The constructor loads the store list and the price configuration. Choosing a
 * store fills the location list, and a list with a single entry is auto-selected and locked. Enter
 * in the product box, or the button, validates store, location and product, then runs a stock
 * query followed by a price query. Store and location codes are cut from the fixed-width start of
 * the selected combo text, so both queries depend on that text layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Configuracoes;
using Protocolo;
using System.Globalization;
using Utils;

namespace Formularios
{
	/// <summary>
	/// Summary description for ConsultaEstoque.
	/// </summary>
	public class FormConsultaEstoque : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ComboBox cbLoja;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbLocal;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtCodigo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btConsultar;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lbSaldo;
		private System.Windows.Forms.TextBox txtDescricao;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel pnPreco;
		private System.Windows.Forms.Panel pnPreco3;
		private System.Windows.Forms.Label lbPreco3;
		private System.Windows.Forms.Panel pnPreco2;
		private System.Windows.Forms.Label lbPreco2;
		private System.Windows.Forms.Panel pnPreco1;
		private System.Windows.Forms.Label lbPreco1;


		/// <summary>
		/// Display names for the three price tiers, set by configurar and prefixed to each price
		/// label by realizarConsultaPreco; they stay null if the price configuration call fails.
		/// </summary>
		private string NomePreco1;
		private string NomePreco2;
		private string NomePreco3;

		/// <summary>
		/// Read once in the constructor, before configurar, which needs it to list the stores.
		/// </summary>
		private string codigoOperador;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cbLoja = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbLocal = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCodigo = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btConsultar = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.lbSaldo = new System.Windows.Forms.Label();
			this.txtDescricao = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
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
			// cbLoja
			// 
			this.cbLoja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cbLoja.Location = new System.Drawing.Point(37, 3);
			this.cbLoja.Name = "cbLoja";
			this.cbLoja.Size = new System.Drawing.Size(593, 23);
			this.cbLoja.TabIndex = 18;
			this.cbLoja.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbLoja_KeyPress);
			this.cbLoja.SelectedValueChanged += new System.EventHandler(this.carregarLocais);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 19);
			this.label1.Text = "Loja:";
			// 
			// cbLocal
			// 
			this.cbLocal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cbLocal.Location = new System.Drawing.Point(42, 29);
			this.cbLocal.Name = "cbLocal";
			this.cbLocal.Size = new System.Drawing.Size(588, 23);
			this.cbLocal.TabIndex = 32;
			this.cbLocal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbLocal_KeyPress);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 31);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 20);
			this.label2.Text = "Local:";
			// 
			// txtCodigo
			// 
			this.txtCodigo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCodigo.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.txtCodigo.Location = new System.Drawing.Point(59, 56);
			this.txtCodigo.MaxLength = 100;
			this.txtCodigo.Name = "txtCodigo";
			this.txtCodigo.Size = new System.Drawing.Size(571, 22);
			this.txtCodigo.TabIndex = 35;
			this.txtCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidarEConsultarProduto);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(3, 58);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 19);
			this.label3.Text = "Produto:";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(3, 109);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(71, 14);
			this.label4.Text = "Descrição:";
			// 
			// btConsultar
			// 
			this.btConsultar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.btConsultar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btConsultar.Location = new System.Drawing.Point(4, 82);
			this.btConsultar.Name = "btConsultar";
			this.btConsultar.Size = new System.Drawing.Size(626, 25);
			this.btConsultar.TabIndex = 40;
			this.btConsultar.Text = "CONSULTAR";
			this.btConsultar.Click += new System.EventHandler(this.btConsultar_Click);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(4, 149);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(626, 15);
			this.label5.Text = "Estoque";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbSaldo
			// 
			this.lbSaldo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lbSaldo.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular);
			this.lbSaldo.ForeColor = System.Drawing.SystemColors.Desktop;
			this.lbSaldo.Location = new System.Drawing.Point(4, 166);
			this.lbSaldo.Name = "lbSaldo";
			this.lbSaldo.Size = new System.Drawing.Size(626, 20);
			this.lbSaldo.Text = "0.000";
			// 
			// txtDescricao
			// 
			this.txtDescricao.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDescricao.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.txtDescricao.Location = new System.Drawing.Point(4, 125);
			this.txtDescricao.MaxLength = 20;
			this.txtDescricao.Name = "txtDescricao";
			this.txtDescricao.Size = new System.Drawing.Size(626, 22);
			this.txtDescricao.TabIndex = 45;
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.label7.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.label7.Location = new System.Drawing.Point(4, 186);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(626, 14);
			this.label7.Text = "Preço";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pnPreco
			// 
			this.pnPreco.Controls.Add(this.pnPreco3);
			this.pnPreco.Controls.Add(this.pnPreco2);
			this.pnPreco.Controls.Add(this.pnPreco1);
			this.pnPreco.Location = new System.Drawing.Point(0, 203);
			this.pnPreco.Name = "pnPreco";
			this.pnPreco.Size = new System.Drawing.Size(198, 66);
			// 
			// pnPreco3
			// 
			this.pnPreco3.Controls.Add(this.lbPreco3);
			this.pnPreco3.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnPreco3.Location = new System.Drawing.Point(0, 44);
			this.pnPreco3.Name = "pnPreco3";
			this.pnPreco3.Size = new System.Drawing.Size(198, 22);
			// 
			// lbPreco3
			// 
			this.lbPreco3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbPreco3.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular);
			this.lbPreco3.Location = new System.Drawing.Point(0, 0);
			this.lbPreco3.Name = "lbPreco3";
			this.lbPreco3.Size = new System.Drawing.Size(198, 22);
			this.lbPreco3.Text = "10,15";
			// 
			// pnPreco2
			// 
			this.pnPreco2.Controls.Add(this.lbPreco2);
			this.pnPreco2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnPreco2.Location = new System.Drawing.Point(0, 22);
			this.pnPreco2.Name = "pnPreco2";
			this.pnPreco2.Size = new System.Drawing.Size(198, 22);
			// 
			// lbPreco2
			// 
			this.lbPreco2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbPreco2.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular);
			this.lbPreco2.Location = new System.Drawing.Point(0, 0);
			this.lbPreco2.Name = "lbPreco2";
			this.lbPreco2.Size = new System.Drawing.Size(198, 22);
			this.lbPreco2.Text = "10,15";
			// 
			// pnPreco1
			// 
			this.pnPreco1.Controls.Add(this.lbPreco1);
			this.pnPreco1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnPreco1.Location = new System.Drawing.Point(0, 0);
			this.pnPreco1.Name = "pnPreco1";
			this.pnPreco1.Size = new System.Drawing.Size(198, 22);
			// 
			// lbPreco1
			// 
			this.lbPreco1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbPreco1.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular);
			this.lbPreco1.Location = new System.Drawing.Point(0, 0);
			this.lbPreco1.Name = "lbPreco1";
			this.lbPreco1.Size = new System.Drawing.Size(198, 22);
			this.lbPreco1.Text = "10,15";
			// 
			// FormConsultaEstoque
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.pnPreco);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtDescricao);
			this.Controls.Add(this.lbSaldo);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btConsultar);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtCodigo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbLocal);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbLoja);
			this.Controls.Add(this.label1);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConsultaEstoque";
			this.Text = "Consulta Estoque / Preço";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.pnPreco.ResumeLayout(false);
			this.pnPreco3.ResumeLayout(false);
			this.pnPreco2.ResumeLayout(false);
			this.pnPreco1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public FormConsultaEstoque()
		{
			InitializeComponent();

			this.codigoOperador = DadosSistema.getInstance().getCodigoOperador();
			
			configurar();

			// Clears the designer placeholder "0.000" so no balance shows before the first query.
			this.lbSaldo.Text = "";

			this.focoInicial();
		}

		private void focoInicial()
		{
			// Focus goes to the first selector still enabled, since configurar and
			// carregarLocaisLoja disable combos that were auto-filled from a single entry.
			if(this.cbLoja.Enabled)
			{
				GUIUtils.Foco(this.cbLoja);
			}
			else if(this.cbLocal.Enabled)
			{
				GUIUtils.Foco(this.cbLocal);
			}
			else
			{
				GUIUtils.Foco(this.txtCodigo);
			}
		}

		private void configurar()
		{
			this.cbLoja.Items.Clear();
			this.cbLocal.Items.Clear();

			try
			{
				// Lets the form process pending messages before the server calls below.
				Application.DoEvents();

				RespostaListagemLojas resposta = ProtocoloHelper.listarLojas(codigoOperador);
				if(resposta.Sucesso)
				{		
					foreach(string loja in resposta.Lojas)
					{
						this.cbLoja.Items.Add(loja);
					}
					
					// With exactly one store it is selected and locked, and its locations are
					// loaded at once so the user can go straight to the location or product.
					if(this.cbLoja.Items.Count == 1)
					{						
						this.cbLoja.SelectedIndex = 0;
						this.cbLoja.Enabled = false;

						this.carregarLocaisLoja(this.getCodigoLoja());
					}
				}
				
				RespostaConfiguracoesPreco respostaPreco = ProtocoloHelper.configuracoesDoPreco();
				if (respostaPreco.Sucesso)
				{
					NomePreco1 = respostaPreco.NomePreco1;
					NomePreco2 = respostaPreco.NomePreco2;
					NomePreco3 = respostaPreco.NomePreco3;

					pnPreco1.Visible = true;
					// NumeroDePrecos picks the visible rows: 1 shows only the first row, 2 the
					// first two, 3 all three.
					pnPreco2.Visible = respostaPreco.NumeroDePrecos >= 2;
					pnPreco3.Visible = respostaPreco.NumeroDePrecos == 3;
					// The outer price panel stays hidden until a price query succeeds.
					pnPreco.Visible = false;
				}
				else
				{
					// A price-configuration failure only shows the error; the store list already
					// loaded is kept.
					GUIUtils.Erro(respostaPreco.MensagemErro);
				}
			}
			catch(Exception ex)
			{
				GUIUtils.Erro("Falha ao configurar: " + ex.Message);
			}
		}

		private string getCodigoLoja()
		{
			// Takes the first 6 characters as the store code, e.g. an item text "001234 - Centro"
			// gives "001234"; the empty string returned with no selection is what validarLoja
			// treats as missing.
			if(this.cbLoja.SelectedIndex >= 0)
			{
				return this.cbLoja.Text.Substring(0, 6);
			}

			return "";
		}

		private string getCodigoLocal()
		{
			if(this.cbLocal.SelectedIndex >= 0)
			{
				// Same scheme with a 3-character location code.
				return this.cbLocal.Text.Substring(0, 3);
			}
			
			return "";
		}
			 
		private void carregarLocaisLoja(string codigoLoja)
		{
			try
			{
				this.cbLocal.Items.Clear();
				// Re-enabled on every load because a previous store with a single location may
				// have locked it.
				this.cbLocal.Enabled = true;

				RespostaListagemLocais resposta = ProtocoloHelper.listarLocais(codigoLoja);
				if(resposta.Sucesso)
				{
					foreach(string local in resposta.Locais)
					{
						this.cbLocal.Items.Add(local);
					}
					
					// A single location is selected and locked, mirroring the single-store case.
					if(this.cbLocal.Items.Count == 1)
					{
						this.cbLocal.SelectedIndex = 0;
						this.cbLocal.Enabled = false;
					}
				}
			}
			catch(Exception ex)
			{
				GUIUtils.Erro("Falha ao listar os locais: " + ex.Message);
			}
		}

		private void carregarLocais(object sender, EventArgs e)
		{
			this.carregarLocaisLoja(this.getCodigoLoja());
		}
		
		private void cbLoja_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only Enter acts; it moves on only if a store is selected, skipping a locked location
			// combo.
			if(e.KeyChar == (char)Keys.Enter)
			{
				if(this.validarLoja())
				{
					if(this.cbLocal.Enabled)
					{
						GUIUtils.Foco(this.cbLocal);
					}
					else
					{
						GUIUtils.Foco(this.txtCodigo);
					}
				}
			}
		}

		private bool validarDados()
		{
			// Short-circuits at the first failing check, so only one error is shown and focus
			// lands on that field.
			return this.validarLoja() && this.validarLocal() && this.validarProduto();
		}

		private bool validarLoja()
		{
			if(string.IsNullOrEmpty(this.getCodigoLoja()))
			{
				GUIUtils.Erro("Loja não definida");
				GUIUtils.Foco(this.cbLoja);
				return false;
			}

			return true;
		}
		
		private bool validarLocal()
		{
			if(string.IsNullOrEmpty(this.getCodigoLocal()))
			{
				GUIUtils.Erro("Local não definido");
				GUIUtils.Foco(this.cbLocal);
				return false;
			}

			return true;
		}

		private bool validarProduto()
		{
			// An empty product code also clears the previous description, balance and prices so
			// stale results are not left on screen.
			if(string.IsNullOrEmpty(this.txtCodigo.Text))
			{
				this.txtDescricao.Text = "";
				this.lbSaldo.Text = "";
				this.lbSaldo.ForeColor = Color.Blue;
				this.pnPreco.Visible = false;
				GUIUtils.Mensagem("Produto inválido");
				GUIUtils.Foco(txtCodigo);
				return false;
			}
			
			return true;
		}

		private void cbLocal_KeyPress(object sender, KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)Keys.Enter && this.validarLocal())
			{
				GUIUtils.Foco(this.txtCodigo);
			}
		}

		private void ValidarEConsultarProduto(object sender, KeyPressEventArgs e)
		{
			if(e.KeyChar == (char) Keys.Enter)
			{
				if(this.validarDados())
				{
					this.realizarConsulta();
				}
			}
		}
		
		private void realizarConsulta()
		{
			// The whole form is disabled during the query to block further input; the finally
			// block re-enables it and refocuses the product box even after a failure.
			this.Enabled = false;
			Application.DoEvents();

			this.txtDescricao.Text = "";
			this.pnPreco.Visible = false;

			try
			{			
				// Stock is queried before prices. A stock failure throws, so the price lookup is
				// skipped and the price panel stays hidden.
				this.realizarConsultaEstoque();
				this.realizarConsultaPreco();
			}
			catch(Exception ex)
			{
				GUIUtils.Erro("Não foi possível localizar o produto: " + ex.Message);
			}
			finally
			{
				this.Enabled = true;
				GUIUtils.Foco(this.txtCodigo);
			}
		}

		private void realizarConsultaEstoque()
		{
			this.lbSaldo.Text = "";

			RespostaConsultaEstoque resposta = ProtocoloHelper.consultarEstoque(this.getCodigoLoja(), this.getCodigoLocal(), this.txtCodigo.Text);
			if(resposta.Sucesso)
			{
				this.txtDescricao.Text = resposta.Descricao;
				// The balance text is the number followed by the unit, e.g. balance 12 and unit
				// "UN" shows "12 UN".
				this.lbSaldo.Text = resposta.Saldo.ToString() + " " + resposta.Unidade;	
			
				// Zero counts as non-negative and shows blue; only a negative balance shows red.
				if(resposta.Saldo >= 0)
				{
					this.lbSaldo.ForeColor = Color.Blue;
				}	
				else
				{
					this.lbSaldo.ForeColor = Color.Red;
				}
			}
			else
			{
				// Throwing hands the server message to realizarConsulta, which shows it and skips
				// the price query.
				throw new Exception(resposta.MensagemErro);
			}
		}

		private void realizarConsultaPreco()
        {
			this.pnPreco.Visible = false;
			this.lbPreco1.Text = "";
			this.lbPreco2.Text = "";
			this.lbPreco3.Text = "";

			// Prices are looked up by store and product only; the location is not sent.
			RespostaConsultaPrecoProduto resposta = ProtocoloHelper.consultarProdutoConferenciaPreco(this.getCodigoLoja(), this.txtCodigo.Text);
			if (resposta.Sucesso)
			{
				try
				{
					// Formats as Brazilian currency, e.g. 10.15 becomes "R$ 10,15"; if the
					// platform lacks that culture the catch formats with en-US instead. All three
					// labels are filled even when their rows are hidden.
					this.lbPreco1.Text = this.NomePreco1 + ": " + resposta.Preco1.ToString("C2", CultureInfo.GetCultureInfo("pt-BR"));
					this.lbPreco2.Text = this.NomePreco2 + ": " + resposta.Preco2.ToString("C2", CultureInfo.GetCultureInfo("pt-BR"));
					this.lbPreco3.Text = this.NomePreco3 + ": " + resposta.Preco3.ToString("C2", CultureInfo.GetCultureInfo("pt-BR"));
				}
				catch (PlatformNotSupportedException)
				{
					this.lbPreco1.Text = this.NomePreco1 + ": " + resposta.Preco1.ToString("C2", CultureInfo.GetCultureInfo("en-US"));
					this.lbPreco2.Text = this.NomePreco2 + ": " + resposta.Preco2.ToString("C2", CultureInfo.GetCultureInfo("en-US"));
					this.lbPreco3.Text = this.NomePreco3 + ": " + resposta.Preco3.ToString("C2", CultureInfo.GetCultureInfo("en-US"));
				}

				// Each Oferta flag paints its price red, otherwise black.
				if (resposta.Oferta1)
					this.lbPreco1.ForeColor = Color.Red;
				else
					this.lbPreco1.ForeColor = Color.Black;

				if (resposta.Oferta2)
					this.lbPreco2.ForeColor = Color.Red;
				else
					this.lbPreco2.ForeColor = Color.Black;

				if (resposta.Oferta3)
					this.lbPreco3.ForeColor = Color.Red;
				else
					this.lbPreco3.ForeColor = Color.Black;


				// The panel becomes visible only after every label has been filled.
				this.pnPreco.Visible = true;
			}
			else
			{
				// Propagates to realizarConsulta's catch, leaving the price panel hidden.
				throw new Exception(resposta.MensagemErro);
			}
		}

		private void btConsultar_Click(object sender, EventArgs e)
		{
			// The button runs the same validation and query as Enter in the product box.
			if (this.validarDados())
			{
				this.realizarConsulta();
			}
		}
	}
}
