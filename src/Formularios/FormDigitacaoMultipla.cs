/*
 * Collects product counts in a form: a typed code is resolved by a caller-supplied product
 * delegate, a quantity is typed, or fixed at 1 in unit-count mode, or taken from a scale reading,
 * and each entry becomes a row of the Dados table shown on the second tab. The caller must set the
 * setters and delegates before use; without the product or save delegate, entry or closing only
 * shows an error. Closing turns every row into a Digitacoes list and may let the validation
 * delegate report uncounted products, which fill the third tab instead of saving. Otherwise the
 * list goes to the save delegate, and a true result closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Tipos;

namespace Formularios
{
	public class FormDigitacaoMultipla : Form
	{
		/// <summary>
		/// Receives either the whole list at closing or a one-item list per row in save-on-each
		/// mode; at closing its result decides whether the form closes.
		/// </summary>
		private EventoSalvarDigitacao eventoSalvarContagem;

		/// <summary>
		/// Fills the resolved code, description, unit, scale reading, scale flag and error message
		/// through its ref parameters.
		/// </summary>
		private EventoValidarProduto eventoValidarProduto;

		/// <summary>
		/// Gets the raw typed code, the new quantity and the sum already entered for the resolved
		/// product.
		/// </summary>
		private EventoValidarQuantidadeDigitada eventoValidarQuantidade;

		/// <summary>
		/// Consulted only when closing through ENCERRAR; a false result with products in its list
		/// diverts to the third tab without saving.
		/// </summary>
		private EventoValidacaoDigitacaoConferenciaSaida eventoValidarDigitacao;

		/// <summary>
		/// When true, each new row is also sent at once to the save delegate, and ENCERRAR and
		/// REMOVER are hidden.
		/// </summary>
		private bool salvarACadaDigitacao;

		/// <summary>
		/// When false, ColetarQuantidadeJaDigitada always returns 0, so neither pre-fill nor the
		/// quantity delegate sees earlier entries.
		/// </summary>
		private bool considerarQuantidadeJaDigitada;

		/// <summary>
		/// When set, a product already in the grid pre-fills its quantity and saving overwrites
		/// that row instead of adding another.
		/// </summary>
		private bool preencherQuantidadeJaDigitada;

		private bool alterarProdutoExistenteAoSalvar;

		/// <summary>
		/// Defaults to true; a positive scale reading then saves straight from validarProduto, and
		/// the pre-fill of earlier quantities is skipped.
		/// </summary>
		private bool considerarQuantidadeBalanca;

		private bool exibirNaoDigitados;

		/// <summary>
		/// Resolved code from the product delegate, stored in the rows in place of the typed text;
		/// it is cleared before each lookup and after each successful save.
		/// </summary>
		private string codigoProdutoDigitado;

		private IContainer components;

		private TabControl tcDigitacao;

		private TabPage tbDigitacao;

		private TabPage tbItensDigitacao;

		private TabPage tbNaoDigitados;

		private Button btRemover;

		private CheckBox cbContagemUnitaria;

		private TextBox txtUnidade;

		private Label label4;

		private TextBox txtDescricao;

		private Label label3;

		private Button btEncerrar;

		private Button btSalvar;

		private TextBox txtQuantidade;

		private Label lbTipoQuantidade;

		private TextBox txtCodigo;

		private Label label2;

		private DataGrid dgDigitacoes;

		/// <summary>
		/// Backs the Digitados grid; lookups compare codes as Int64, so "010" and "10" count as the
		/// same product.
		/// </summary>
		private DataTable Dados;

		private DataColumn ColunaCodigo;

		private DataColumn ColunaDescricao;

		private DataColumn ColunaQuantidade;

		private DataGrid dgNaoDigitados;

		private DataTable NaoDigitados;

		private DataColumn ColunaCodigoNaoDigitado;

		private DataColumn ColunaDescricaoNaoDigitado;

		private Button btConfirmarConferencia;

		private Button btVoltarConferencia;

		private DataGridTableStyle dataGridTableStyle1;

		private DataGridTextBoxColumn dataGridTextBoxColumn1;

		private DataGridTextBoxColumn dataGridTextBoxColumn2;

		private DataGridTableStyle dataGridTableStyle2;

		private DataGridTextBoxColumn dataGridTextBoxColumn3;

		private DataGridTextBoxColumn dataGridTextBoxColumn4;

		private DataGridTextBoxColumn dataGridTextBoxColumn5;

		/// <summary>
		/// Starts each instance with empty tables, the entry tab selected and focus in the code
		/// box.
		/// </summary>
		public FormDigitacaoMultipla()
		{
			considerarQuantidadeBalanca = true;
			exibirNaoDigitados = true;
			codigoProdutoDigitado = "";
			InitializeComponent();
			Dados.Rows.Clear();
			NaoDigitados.Rows.Clear();
			tcDigitacao.SelectedIndex = 0;
			Utils.GUIUtils.Foco(txtCodigo);
		}

		public void setEventoSalvarContagem(EventoSalvarDigitacao evento)
		{
			eventoSalvarContagem = evento;
		}

		public void setEventoValidarProduto(EventoValidarProduto evento)
		{
			eventoValidarProduto = evento;
		}

		public void setEventoValidarQuantidade(EventoValidarQuantidadeDigitada evento)
		{
			eventoValidarQuantidade = evento;
		}

		public void setEventoValidacaoDigitacao(EventoValidacaoDigitacaoConferenciaSaida evento)
		{
			eventoValidarDigitacao = evento;
		}

		public void setTitulo(string titulo)
		{
			this.Text = titulo;
		}

		/// <summary>
		/// Rows are sent as they are saved in this mode, so the buttons that send the whole batch
		/// or drop a row are hidden.
		/// </summary>
		public void setSalvarACadaDigitacao(bool salvarACadaDigitacao)
		{
			this.salvarACadaDigitacao = salvarACadaDigitacao;
			btEncerrar.Visible = !this.salvarACadaDigitacao;
			btRemover.Visible = !this.salvarACadaDigitacao;
		}

		public void setExibirNaoDigitados(bool exibirNaoDigitados)
		{
			this.exibirNaoDigitados = exibirNaoDigitados;
			btVoltarConferencia.Visible = exibirNaoDigitados;
			btConfirmarConferencia.Visible = exibirNaoDigitados;
			tbNaoDigitados.Visible = exibirNaoDigitados;
		}

		public void setExibirUnidade(bool exibirUnidade)
		{
			label4.Visible = exibirUnidade;
			txtUnidade.Visible = exibirUnidade;
		}

		public void setExibirContagemUnitaria(bool exibirContagemUnitaria)
		{
			cbContagemUnitaria.Visible = exibirContagemUnitaria;
		}

		public void setEditarProdutoNaGrid(bool preencherQuantidadeJaDigitada, bool alterarProdutoExistenteAoSalvar)
		{
			this.preencherQuantidadeJaDigitada = preencherQuantidadeJaDigitada;
			this.alterarProdutoExistenteAoSalvar = alterarProdutoExistenteAoSalvar;
		}

		public void setConsiderarQuantidadeJaDigitada(bool considerarQuantidadeJaDigitada)
		{
			this.considerarQuantidadeJaDigitada = considerarQuantidadeJaDigitada;
		}

		public void setConsiderarQuantidadeBalanca(bool considerarQuantidadeBalanca)
		{
			this.considerarQuantidadeBalanca = considerarQuantidadeBalanca;
		}

		/// <summary>
		/// Example with pre-fill and summing on, scale off, unit-count checked and 4 already
		/// entered: the box shows 5, the entry saves at once, and salvar overwrites the row with 5.
		/// </summary>
		private void ValidarCodigoEAvancarParaOProximoControle(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' && validarProduto())
			{
				if (preencherQuantidadeJaDigitada && !considerarQuantidadeBalanca)
				{
					double quantidadeJaDigitada = ColetarQuantidadeJaDigitada(codigoProdutoDigitado);
					if (quantidadeJaDigitada > 0.0)
					{
						if (cbContagemUnitaria.Checked)
						{
							quantidadeJaDigitada += 1.0;
						}
						txtQuantidade.Text = Convert.ToString(quantidadeJaDigitada);
					}
				}
				if (cbContagemUnitaria.Checked)
				{
					salvarDigitacao();
				}
				else if (string.IsNullOrEmpty(txtCodigo.Text))
				{
					// The code box is empty here only when validarProduto has just saved a scale
					// reading and cleared the controls.
					Utils.GUIUtils.Foco(txtCodigo);
				}
				else
				{
					Utils.GUIUtils.Foco(txtQuantidade);
				}
			}
		}

		/// <summary>
		/// Returns false, with a message and focus on the code box, for an empty code, a missing
		/// delegate, a refusal or an exception. A scale product relabels the quantity as weight.
		/// validarDados calls this again at save time, so the delegate runs once more per save.
		/// </summary>
		private bool validarProduto()
		{
			if (string.IsNullOrEmpty(txtCodigo.Text))
			{
				codigoProdutoDigitado = "";
				txtDescricao.Text = "";
				txtUnidade.Text = "";
				Utils.GUIUtils.Erro("Produto inválido");
				Utils.GUIUtils.Foco(txtCodigo);
				return false;
			}
			if (eventoValidarProduto == null)
			{
				codigoProdutoDigitado = "";
				Utils.GUIUtils.Erro("Evento para validar o produto não definido");
				Utils.GUIUtils.Foco(txtCodigo);
				return false;
			}
			else
			{
				string codigoProduto = "";
				string descricao = "";
				string unidade = "";
				bool balanca = false;
				double quantidadeBalanca = 0.0;
				string msgErro = "";
				codigoProdutoDigitado = "";
				Application.DoEvents();
				try
				{
					Application.DoEvents();
					if (eventoValidarProduto(txtCodigo.Text, ref codigoProduto, ref descricao, ref unidade, 
						ref quantidadeBalanca, ref balanca, ref msgErro))
					{
						codigoProdutoDigitado = codigoProduto;
						txtDescricao.Text = descricao;
						txtUnidade.Text = unidade;
						if (balanca)
						{
							lbTipoQuantidade.Text = "Peso:";
							if (considerarQuantidadeBalanca && quantidadeBalanca > 0.0)
							{
								txtQuantidade.Text = quantidadeBalanca.ToString();
								// This save skips validarQuantidade, so the quantity delegate is
								// not asked about scale readings.
								salvarDigitacaoDeVerdade();
							}
						}
						else
						{
							lbTipoQuantidade.Text = "Quant.:";
						}
					}
					else
					{
						Utils.GUIUtils.Erro(msgErro);
						Utils.GUIUtils.Foco(txtCodigo);
						return false;
					}
				}
				catch (Exception ex)
				{
					Utils.GUIUtils.Erro("Não foi possível localizar o produto: " + ex.Message);
					Utils.GUIUtils.Foco(txtCodigo);
					return false;
				}
			}
			return true;
		}

		private void salvarDigitacao()
		{
			if (validarDados())
			{
				salvarDigitacaoDeVerdade();
			}
		}

		/// <summary>
		/// A failed conversion or save shows the error and keeps the controls filled so the entry
		/// can be corrected.
		/// </summary>
		private void salvarDigitacaoDeVerdade()
		{
			try
			{
				salvar(codigoProdutoDigitado, txtDescricao.Text, Convert.ToDouble(txtQuantidade.Text));
				limparControles();
				Application.DoEvents();
				Utils.GUIUtils.Foco(txtCodigo);
				codigoProdutoDigitado = "";
			}
			catch (Exception ex)
			{
				Utils.GUIUtils.Erro("Não foi possível salvar a digitação: " + ex.Message);
				Utils.GUIUtils.Foco(txtCodigo);
			}
		}

		/// <summary>
		/// The order matters: validarQuantidade sums by codigoProdutoDigitado, which validarProduto
		/// has just set.
		/// </summary>
		private bool validarDados()
		{
			return validarProduto() && validarQuantidade(txtQuantidade);
		}

		/// <summary>
		/// In unit-count mode the quantity resets to 1, so the next product saves with a single
		/// Enter.
		/// </summary>
		private void limparControles()
		{
			txtDescricao.Text = "";
			txtUnidade.Text = "";
			txtCodigo.Text = "";
			if (cbContagemUnitaria.Checked)
			{
				txtQuantidade.Text = "1";
			}
			else
			{
				txtQuantidade.Text = "";
			}
			lbTipoQuantidade.Text = "Quant.:";
		}

		/// <summary>
		/// Checks in turn for text, a number, a value above zero and then the optional delegate.
		/// For example "abc" fails the second check and "0" the third.
		/// </summary>
		private bool validarQuantidade(TextBox controle)
		{
			if (string.IsNullOrEmpty(controle.Text))
			{
				Utils.GUIUtils.Erro("Informe a quantidade");
				Utils.GUIUtils.Foco(controle);
				return false;
			}
			try
			{
				Convert.ToDouble(controle.Text);
			}
			catch
			{
				Utils.GUIUtils.Erro("Quantidade inválida");
				Utils.GUIUtils.Foco(controle);
				return false;
			}
			if (Convert.ToDouble(controle.Text) <= 0.0)
			{
				Utils.GUIUtils.Erro("Quantidade deve ser maior que zero");
				Utils.GUIUtils.Foco(controle);
				return false;
			}
			if (eventoValidarQuantidade != null)
			{
				string msgErro = "";
				double quantidadeJaDigitada = ColetarQuantidadeJaDigitada(codigoProdutoDigitado);
				if (!eventoValidarQuantidade(txtCodigo.Text, Convert.ToDouble(controle.Text), quantidadeJaDigitada, ref msgErro))
				{
					Utils.GUIUtils.Erro(msgErro);
					Utils.GUIUtils.Foco(txtQuantidade);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// salvarDigitacao validates the quantity again, so the quantity delegate runs twice per
		/// Enter here.
		/// </summary>
		private void ValidarQuantidadeEmbalagensEAvancarParaProximoControle(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' && validarQuantidade(txtQuantidade))
			{
				salvarDigitacao();
			}
		}

		/// <summary>
		/// Sums every matching row, because the same product can have several rows when pre-fill is
		/// off. For example, rows of 2 and 3.5 for code 10 give 5.5.
		/// </summary>
		private double ColetarQuantidadeJaDigitada(string codigoProduto)
		{
			double quantidade = 0.0;
			if (considerarQuantidadeJaDigitada)
			{
				foreach (DataRow item in Dados.Rows)
				{
					if (Convert.ToInt64(item["Codigo"]) == Convert.ToInt64(codigoProduto))
					{
						quantidade += double.Parse(item["Quantidade"].ToString());
					}
				}
			}
			return quantidade;
		}

		/// <summary>
		/// Only the first matching row changes, and the new quantity replaces the old one rather
		/// than adding to it, so a pre-filled total is not counted twice.
		/// </summary>
		private bool AlterarProdutoJaDigitado(string codigoProduto, double novaQuantidade)
		{
			foreach (DataRow item in Dados.Rows)
			{
				if (Convert.ToInt64(item["Codigo"]) == Convert.ToInt64(codigoProduto))
				{
					item["Quantidade"] = Convert.ToString(novaQuantidade);
					return true;
				}
			}
			return false;
		}

		private bool ProdutoExisteNaDigitacao(string codigoProduto)
		{
			foreach (DataRow item in Dados.Rows)
			{
				if (Convert.ToInt64(item["Codigo"]) == Convert.ToInt64(codigoProduto))
				{
					return true;
				}
			}
			return false;
		}

		private void salvar(string codigo, string descricao, double quantidade)
		{
			// The overwrite returns before the per-entry send, so in save-on-each mode only new
			// rows are sent.
			if (preencherQuantidadeJaDigitada && ProdutoExisteNaDigitacao(codigo))
			{
				AlterarProdutoJaDigitado(codigo, quantidade);
				return;
			}
			DataRow dataRow = Dados.NewRow();
			dataRow["Codigo"] = codigo;
			dataRow["Descricao"] = descricao;
			dataRow["Quantidade"] = quantidade;
			Dados.Rows.Add(dataRow);
			if (salvarACadaDigitacao)
			{
				Digitacoes digitacoes = new Digitacoes();
				digitacoes.Add(new Digitacao(codigo, quantidade));
				// The single entry is sent with validation off, and the result of the save
				// delegate is not checked.
				encerrarDigitacao(digitacoes, false);
			}
		}

		/// <summary>
		/// Returns true only when the save delegate accepts the list. A refused validation selects
		/// tab index 2 with the uncounted products and stops before the save delegate.
		/// </summary>
		private bool encerrarDigitacao(Digitacoes digitacoes, bool validarDigitacao)
		{
			if (validarDigitacao && eventoValidarDigitacao != null)
			{
				NaoDigitados.Rows.Clear();
				ProdutosNaoContados naoDigitados = new ProdutosNaoContados();
				if (!eventoValidarDigitacao(digitacoes, ref naoDigitados))
				{
					foreach (ProdutoNaoContado item in naoDigitados)
					{
						DataRow dataRow = NaoDigitados.NewRow();
						dataRow["Codigo"] = item.getCodigo();
						dataRow["Descricao"] = item.getDescricao();
						NaoDigitados.Rows.Add(dataRow);
					}
					tcDigitacao.SelectedIndex = 2;
					tbNaoDigitados.Show();
					return false;
				}
			}
			if (eventoSalvarContagem == null)
			{
				Utils.GUIUtils.Erro("Evento para salvar a digitação não foi definido");
				Utils.GUIUtils.Foco(txtCodigo);
				return false;
			}
			return eventoSalvarContagem(digitacoes);
		}

		/// <summary>
		/// Quantities pass through ToString and double.Parse to build the list. An empty table
		/// shows an error and sends nothing.
		/// </summary>
		private void encerrar(bool validarDigitacao)
		{
			DataRowCollection rows = Dados.Rows;
			if (rows.Count == 0)
			{
				Utils.GUIUtils.Erro("Nenhum produto adicionado");
				Utils.GUIUtils.Foco(txtCodigo);
				return;
			}
			Digitacoes digitacoes = new Digitacoes();
			foreach (DataRow item in rows)
			{
				digitacoes.Add(new Digitacao(item["Codigo"].ToString(), double.Parse(item["Quantidade"].ToString())));
			}
			// A failed request keeps the screen open with its entries, as a refused save does.
			try
			{
				if (encerrarDigitacao(digitacoes, validarDigitacao))
				{
					Close();
				}
			}
			catch (Exception ex)
			{
				Utils.GUIUtils.Erro("Não foi possível salvar a digitação: " + ex.Message);
			}
		}

		/// <summary>
		/// ENCERRAR closes with the uncounted-product check, and btConfirmarConferencia closes
		/// without it after the user confirms.
		/// </summary>
		private void Encerrar(object sender, EventArgs e)
		{
			encerrar(true);
		}

		private void btSalvar_Click(object sender, EventArgs e)
		{
			salvarDigitacao();
		}

		/// <summary>
		/// Removes the row under the grid cursor after confirmation; once no rows remain, the
		/// uncounted list is cleared as well.
		/// </summary>
		private void RemoverDigitacao(object sender, EventArgs e)
		{
			if (dgDigitacoes.CurrentRowIndex > -1)
			{
				if (Utils.GUIUtils.Pergunta("Deseja remover o produto selecionado?"))
				{
					Dados.Rows.RemoveAt(dgDigitacoes.CurrentRowIndex);
				}
			}
			if (Dados.Rows.Count == 0)
			{
				NaoDigitados.Rows.Clear();
			}
		}

		/// <summary>
		/// The button state is set only when the tab gains focus, from the row count at that
		/// moment.
		/// </summary>
		private void tbItensDigitacao_GotFocus(object sender, EventArgs e)
		{
			btRemover.Enabled = Dados.Rows.Count > 0;
		}

		/// <summary>
		/// Unchecking clears the code, description and unit as well, so the current product must be
		/// typed again.
		/// </summary>
		private void AtivarDesativarContagemUnitaria(object sender, EventArgs e)
		{
			if (cbContagemUnitaria.Checked)
			{
				txtQuantidade.Text = "1";
				txtQuantidade.Enabled = false;
			}
			else
			{
				txtQuantidade.Enabled = true;
				limparControles();
			}
			Utils.GUIUtils.Foco(txtCodigo);
		}

		private void btVoltarConferencia_Click(object sender, EventArgs e)
		{
			tcDigitacao.SelectedIndex = 0;
			Utils.GUIUtils.Foco(txtCodigo);
		}

		private void btConfirmarConferencia_Click(object sender, EventArgs e)
		{
			if (Utils.GUIUtils.Pergunta("Deseja realmente encerrar a conferência mesmo com produtos não conferidos?"))
			{
				encerrar(false);
			}
		}

		private void FocarNoCodigoDoProduto(object sender, EventArgs e)
		{
			Utils.GUIUtils.Foco(txtCodigo);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Tab order sets the indexes used elsewhere: entry 0, Digitados 1, Não digitados 2. Each
		/// grid reaches its table through a table style whose MappingName must equal the table's
		/// TableName. The KeyPress handlers on txtCodigo and txtQuantidade drive entry.
		/// </summary>
		private void InitializeComponent()
		{
			this.tcDigitacao = new System.Windows.Forms.TabControl();
			this.tbDigitacao = new System.Windows.Forms.TabPage();
			this.cbContagemUnitaria = new System.Windows.Forms.CheckBox();
			this.txtUnidade = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtDescricao = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btEncerrar = new System.Windows.Forms.Button();
			this.btSalvar = new System.Windows.Forms.Button();
			this.txtQuantidade = new System.Windows.Forms.TextBox();
			this.lbTipoQuantidade = new System.Windows.Forms.Label();
			this.txtCodigo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbItensDigitacao = new System.Windows.Forms.TabPage();
			this.dgDigitacoes = new System.Windows.Forms.DataGrid();
			this.Dados = new System.Data.DataTable();
			this.ColunaCodigo = new System.Data.DataColumn();
			this.ColunaDescricao = new System.Data.DataColumn();
			this.ColunaQuantidade = new System.Data.DataColumn();
			this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.btRemover = new System.Windows.Forms.Button();
			this.tbNaoDigitados = new System.Windows.Forms.TabPage();
			this.btConfirmarConferencia = new System.Windows.Forms.Button();
			this.btVoltarConferencia = new System.Windows.Forms.Button();
			this.dgNaoDigitados = new System.Windows.Forms.DataGrid();
			this.NaoDigitados = new System.Data.DataTable();
			this.ColunaCodigoNaoDigitado = new System.Data.DataColumn();
			this.ColunaDescricaoNaoDigitado = new System.Data.DataColumn();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.tcDigitacao.SuspendLayout();
			this.tbDigitacao.SuspendLayout();
			this.tbItensDigitacao.SuspendLayout();
			this.Dados.BeginInit();
			this.tbNaoDigitados.SuspendLayout();
			this.NaoDigitados.BeginInit();
			this.SuspendLayout();
			this.tcDigitacao.Controls.Add(this.tbDigitacao);
			this.tcDigitacao.Controls.Add(this.tbItensDigitacao);
			this.tcDigitacao.Controls.Add(this.tbNaoDigitados);
			this.tcDigitacao.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcDigitacao.Location = new System.Drawing.Point(0, 0);
			this.tcDigitacao.Name = "tcDigitacao";
			this.tcDigitacao.SelectedIndex = 0;
			this.tcDigitacao.Size = new System.Drawing.Size(638, 455);
			this.tcDigitacao.TabIndex = 0;
			this.tcDigitacao.GotFocus += new System.EventHandler(FocarNoCodigoDoProduto);
			this.tbDigitacao.Controls.Add(this.cbContagemUnitaria);
			this.tbDigitacao.Controls.Add(this.txtUnidade);
			this.tbDigitacao.Controls.Add(this.label4);
			this.tbDigitacao.Controls.Add(this.txtDescricao);
			this.tbDigitacao.Controls.Add(this.label3);
			this.tbDigitacao.Controls.Add(this.btEncerrar);
			this.tbDigitacao.Controls.Add(this.btSalvar);
			this.tbDigitacao.Controls.Add(this.txtQuantidade);
			this.tbDigitacao.Controls.Add(this.lbTipoQuantidade);
			this.tbDigitacao.Controls.Add(this.txtCodigo);
			this.tbDigitacao.Controls.Add(this.label2);
			this.tbDigitacao.Location = new System.Drawing.Point(4, 25);
			this.tbDigitacao.Name = "tbDigitacao";
			this.tbDigitacao.Size = new System.Drawing.Size(630, 426);
			this.tbDigitacao.Text = "Digitação";
			this.cbContagemUnitaria.Location = new System.Drawing.Point(3, 110);
			this.cbContagemUnitaria.Name = "cbContagemUnitaria";
			this.cbContagemUnitaria.Size = new System.Drawing.Size(153, 16);
			this.cbContagemUnitaria.TabIndex = 59;
			this.cbContagemUnitaria.Text = "Contagem unitária?";
			this.cbContagemUnitaria.Click += new System.EventHandler(AtivarDesativarContagemUnitaria);
			this.txtUnidade.Location = new System.Drawing.Point(77, 81);
			this.txtUnidade.Name = "txtUnidade";
			this.txtUnidade.ReadOnly = true;
			this.txtUnidade.Size = new System.Drawing.Size(64, 23);
			this.txtUnidade.TabIndex = 58;
			this.label4.Location = new System.Drawing.Point(7, 85);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(73, 14);
			this.label4.Text = "Unidade:";
			this.txtDescricao.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.txtDescricao.Location = new System.Drawing.Point(77, 31);
			this.txtDescricao.Name = "txtDescricao";
			this.txtDescricao.ReadOnly = true;
			this.txtDescricao.Size = new System.Drawing.Size(547, 23);
			this.txtDescricao.TabIndex = 57;
			this.label3.Location = new System.Drawing.Point(6, 34);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(75, 16);
			this.label3.Text = "Descrição:";
			this.btEncerrar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btEncerrar.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Bold);
			this.btEncerrar.Location = new System.Drawing.Point(0, 356);
			this.btEncerrar.Name = "btEncerrar";
			this.btEncerrar.Size = new System.Drawing.Size(630, 35);
			this.btEncerrar.TabIndex = 56;
			this.btEncerrar.Text = "ENCERRAR";
			this.btEncerrar.Click += new System.EventHandler(Encerrar);
			this.btSalvar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btSalvar.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Bold);
			this.btSalvar.Location = new System.Drawing.Point(0, 391);
			this.btSalvar.Name = "btSalvar";
			this.btSalvar.Size = new System.Drawing.Size(630, 35);
			this.btSalvar.TabIndex = 55;
			this.btSalvar.Text = "SALVAR";
			this.btSalvar.Click += new System.EventHandler(btSalvar_Click);
			this.txtQuantidade.Location = new System.Drawing.Point(77, 56);
			this.txtQuantidade.MaxLength = 10;
			this.txtQuantidade.Name = "txtQuantidade";
			this.txtQuantidade.Size = new System.Drawing.Size(99, 23);
			this.txtQuantidade.TabIndex = 54;
			this.txtQuantidade.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ValidarQuantidadeEmbalagensEAvancarParaProximoControle);
			this.lbTipoQuantidade.Location = new System.Drawing.Point(6, 60);
			this.lbTipoQuantidade.Name = "lbTipoQuantidade";
			this.lbTipoQuantidade.Size = new System.Drawing.Size(80, 16);
			this.lbTipoQuantidade.Text = "Quantidade:";
			this.txtCodigo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.txtCodigo.Location = new System.Drawing.Point(77, 6);
			this.txtCodigo.MaxLength = 100;
			this.txtCodigo.Name = "txtCodigo";
			this.txtCodigo.Size = new System.Drawing.Size(547, 23);
			this.txtCodigo.TabIndex = 53;
			this.txtCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ValidarCodigoEAvancarParaOProximoControle);
			this.label2.Location = new System.Drawing.Point(6, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(74, 14);
			this.label2.Text = "Produto:";
			this.tbItensDigitacao.Controls.Add(this.dgDigitacoes);
			this.tbItensDigitacao.Controls.Add(this.btRemover);
			this.tbItensDigitacao.Location = new System.Drawing.Point(4, 25);
			this.tbItensDigitacao.Name = "tbItensDigitacao";
			this.tbItensDigitacao.Size = new System.Drawing.Size(630, 426);
			this.tbItensDigitacao.Text = "Digitados";
			this.tbItensDigitacao.GotFocus += new System.EventHandler(tbItensDigitacao_GotFocus);
			this.dgDigitacoes.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
			this.dgDigitacoes.DataSource = this.Dados;
			this.dgDigitacoes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgDigitacoes.Font = new System.Drawing.Font("Arial", 10f, System.Drawing.FontStyle.Regular);
			this.dgDigitacoes.Location = new System.Drawing.Point(0, 0);
			this.dgDigitacoes.Name = "dgDigitacoes";
			this.dgDigitacoes.Size = new System.Drawing.Size(630, 391);
			this.dgDigitacoes.TabIndex = 11;
			this.dgDigitacoes.TableStyles.Add(this.dataGridTableStyle2);
			this.Dados.Columns.AddRange(new System.Data.DataColumn[3] { this.ColunaCodigo, this.ColunaDescricao, this.ColunaQuantidade });
			this.Dados.DisplayExpression = "";
			this.Dados.Prefix = "";
			this.Dados.TableName = "Dados";
			this.ColunaCodigo.Caption = "Código";
			this.ColunaCodigo.ColumnMapping = System.Data.MappingType.Element;
			this.ColunaCodigo.ColumnName = "Codigo";
			this.ColunaCodigo.DataType = typeof(string);
			this.ColunaCodigo.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
			this.ColunaCodigo.Expression = "";
			this.ColunaCodigo.Prefix = "";
			this.ColunaDescricao.ColumnMapping = System.Data.MappingType.Element;
			this.ColunaDescricao.ColumnName = "Descricao";
			this.ColunaDescricao.DataType = typeof(string);
			this.ColunaDescricao.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
			this.ColunaDescricao.Expression = "";
			this.ColunaDescricao.Prefix = "";
			this.ColunaQuantidade.Caption = "Qtd";
			this.ColunaQuantidade.ColumnMapping = System.Data.MappingType.Element;
			this.ColunaQuantidade.ColumnName = "Quantidade";
			this.ColunaQuantidade.DataType = typeof(double);
			this.ColunaQuantidade.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
			this.ColunaQuantidade.Expression = "";
			this.ColunaQuantidade.Prefix = "";
			this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
			this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn4);
			this.dataGridTableStyle2.GridColumnStyles.Add(this.dataGridTextBoxColumn5);
			this.dataGridTableStyle2.MappingName = "Dados";
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Código";
			this.dataGridTextBoxColumn3.MappingName = "Codigo";
			this.dataGridTextBoxColumn3.Width = 60;
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "Descrição";
			this.dataGridTextBoxColumn4.MappingName = "Descricao";
			this.dataGridTextBoxColumn4.Width = 120;
			this.dataGridTextBoxColumn5.Format = "";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "Qtd";
			this.dataGridTextBoxColumn5.MappingName = "Quantidade";
			this.dataGridTextBoxColumn5.Width = 30;
			this.btRemover.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btRemover.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Bold);
			this.btRemover.Location = new System.Drawing.Point(0, 391);
			this.btRemover.Name = "btRemover";
			this.btRemover.Size = new System.Drawing.Size(630, 35);
			this.btRemover.TabIndex = 10;
			this.btRemover.Text = "REMOVER";
			this.btRemover.Click += new System.EventHandler(RemoverDigitacao);
			this.tbNaoDigitados.Controls.Add(this.btConfirmarConferencia);
			this.tbNaoDigitados.Controls.Add(this.btVoltarConferencia);
			this.tbNaoDigitados.Controls.Add(this.dgNaoDigitados);
			this.tbNaoDigitados.Location = new System.Drawing.Point(4, 25);
			this.tbNaoDigitados.Name = "tbNaoDigitados";
			this.tbNaoDigitados.Size = new System.Drawing.Size(630, 426);
			this.tbNaoDigitados.Text = "Não digitados";
			this.btConfirmarConferencia.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btConfirmarConferencia.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Bold);
			this.btConfirmarConferencia.Location = new System.Drawing.Point(0, 376);
			this.btConfirmarConferencia.Name = "btConfirmarConferencia";
			this.btConfirmarConferencia.Size = new System.Drawing.Size(630, 25);
			this.btConfirmarConferencia.TabIndex = 5;
			this.btConfirmarConferencia.Text = "CONFIRMAR CONFERÊNCIA";
			this.btConfirmarConferencia.Click += new System.EventHandler(btConfirmarConferencia_Click);
			this.btVoltarConferencia.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btVoltarConferencia.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Bold);
			this.btVoltarConferencia.Location = new System.Drawing.Point(0, 401);
			this.btVoltarConferencia.Name = "btVoltarConferencia";
			this.btVoltarConferencia.Size = new System.Drawing.Size(630, 25);
			this.btVoltarConferencia.TabIndex = 4;
			this.btVoltarConferencia.Text = "VOLTAR P/ CONFERÊNCIA";
			this.btVoltarConferencia.Click += new System.EventHandler(btVoltarConferencia_Click);
			this.dgNaoDigitados.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
			this.dgNaoDigitados.DataSource = this.NaoDigitados;
			this.dgNaoDigitados.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgNaoDigitados.Font = new System.Drawing.Font("Arial", 10f, System.Drawing.FontStyle.Regular);
			this.dgNaoDigitados.Location = new System.Drawing.Point(0, 0);
			this.dgNaoDigitados.Name = "dgNaoDigitados";
			this.dgNaoDigitados.Size = new System.Drawing.Size(630, 426);
			this.dgNaoDigitados.TabIndex = 0;
			this.dgNaoDigitados.TableStyles.Add(this.dataGridTableStyle1);
			this.NaoDigitados.Columns.AddRange(new System.Data.DataColumn[2] { this.ColunaCodigoNaoDigitado, this.ColunaDescricaoNaoDigitado });
			this.NaoDigitados.DisplayExpression = "";
			this.NaoDigitados.Prefix = "";
			this.NaoDigitados.TableName = "NaoDigitados";
			this.ColunaCodigoNaoDigitado.Caption = "Código";
			this.ColunaCodigoNaoDigitado.ColumnMapping = System.Data.MappingType.Element;
			this.ColunaCodigoNaoDigitado.ColumnName = "Codigo";
			this.ColunaCodigoNaoDigitado.DataType = typeof(string);
			this.ColunaCodigoNaoDigitado.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
			this.ColunaCodigoNaoDigitado.Expression = "";
			this.ColunaCodigoNaoDigitado.Prefix = "";
			this.ColunaDescricaoNaoDigitado.ColumnMapping = System.Data.MappingType.Element;
			this.ColunaDescricaoNaoDigitado.ColumnName = "Descricao";
			this.ColunaDescricaoNaoDigitado.DataType = typeof(string);
			this.ColunaDescricaoNaoDigitado.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
			this.ColunaDescricaoNaoDigitado.Expression = "";
			this.ColunaDescricaoNaoDigitado.Prefix = "";
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
			this.dataGridTableStyle1.MappingName = "NaoDigitados";
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Código";
			this.dataGridTextBoxColumn1.MappingName = "Codigo";
			this.dataGridTextBoxColumn1.Width = 60;
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Descrição";
			this.dataGridTextBoxColumn2.MappingName = "Descricao";
			this.dataGridTextBoxColumn2.Width = 200;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.tcDigitacao);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDigitacaoMultipla";
			this.Text = "Digitação";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.tcDigitacao.ResumeLayout(false);
			this.tbDigitacao.ResumeLayout(false);
			this.tbItensDigitacao.ResumeLayout(false);
			this.Dados.EndInit();
			this.tbNaoDigitados.ResumeLayout(false);
			this.NaoDigitados.EndInit();
			this.ResumeLayout(false);
		}
	}
}
