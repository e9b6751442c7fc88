/*
 * Collects the store, sector and requisition type for a consumption requisition, then opens a
 * multi-entry typing dialog whose save and product-check callbacks send the entries to the server
 * under those three codes. The constructor fills the three combos through ProtocoloHelper and sets
 * focus. Enter in each combo validates it and moves on, while Enter in the last combo or the
 * button runs avancar. The codes are cut from the combo text each time they are needed rather than
 * being stored.
 */
using System;
using System.Windows.Forms;
using Tipos;
using Utils;
using Protocolo;
using Configuracoes;

namespace Formularios
{
	public class FormConfiguracaoRequisicaoConsumo : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btAvancar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbLoja;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbSetor;
		private System.Windows.Forms.ComboBox cbTipo;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Read once from DadosSistema at construction and passed to the store listing.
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

		#region Código gerado pelo Designer do Windows Forms
		private void InitializeComponent()
		{
			this.btAvancar = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.cbLoja = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbSetor = new System.Windows.Forms.ComboBox();
			this.cbTipo = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btAvancar
			// 
			this.btAvancar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btAvancar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btAvancar.Location = new System.Drawing.Point(0, 420);
			this.btAvancar.Name = "btAvancar";
			this.btAvancar.Size = new System.Drawing.Size(638, 35);
			this.btAvancar.TabIndex = 9;
			this.btAvancar.Text = "AVANÇAR";
			this.btAvancar.Click += new System.EventHandler(this.btAvancar_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 16);
			this.label1.Text = "Loja:";
			// 
			// cbLoja
			// 
			this.cbLoja.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbLoja.Location = new System.Drawing.Point(55, 8);
			this.cbLoja.Name = "cbLoja";
			this.cbLoja.Size = new System.Drawing.Size(569, 23);
			this.cbLoja.TabIndex = 15;
			this.cbLoja.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbLoja_KeyPress);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 16);
			this.label2.Text = "Setor:";
			// 
			// cbSetor
			// 
			this.cbSetor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbSetor.Location = new System.Drawing.Point(55, 35);
			this.cbSetor.Name = "cbSetor";
			this.cbSetor.Size = new System.Drawing.Size(569, 23);
			this.cbSetor.TabIndex = 18;
			this.cbSetor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbSetor_KeyPress);
			// 
			// cbTipo
			// 
			this.cbTipo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbTipo.Location = new System.Drawing.Point(55, 61);
			this.cbTipo.Name = "cbTipo";
			this.cbTipo.Size = new System.Drawing.Size(569, 23);
			this.cbTipo.TabIndex = 20;
			this.cbTipo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbTipo_KeyPress);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(7, 65);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 16);
			this.label3.Text = "Tipo:";
			// 
			// FormConfiguracaoRequisicaoConsumo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.cbTipo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbSetor);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbLoja);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btAvancar);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfiguracaoRequisicaoConsumo";
			this.Text = "Configuração de Requisição de Consumo";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion

		public FormConfiguracaoRequisicaoConsumo()
		{
			InitializeComponent();
			// Read before listar, which passes it to the store listing.
			codigoOperador = DadosSistema.getInstance().getCodigoOperador();
			listar();
			focoInicial();
		}

		/// <summary>
		/// When listar has locked the combo to a single store, focus skips to the sector combo. It
		/// is also called after the dialog closes, so the next requisition starts at the first
		/// editable field.
		/// </summary>
		private void focoInicial()
		{
			if (cbLoja.Enabled)
			{
				GUIUtils.Foco(cbLoja);
			}
			else
			{
				GUIUtils.Foco(cbSetor);
			}
		}

		/// <summary>
		/// Returns the first six characters of the selected store entry as its code, or an empty
		/// string when nothing is selected. Every entry is therefore expected to be at least six
		/// characters long.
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
		/// Sectors are listed as "001 - NAME": the code is the first three characters.
		/// </summary>
		private string getCodigoSetor()
		{
			if (cbSetor.SelectedIndex >= 0)
			{
				return cbSetor.Text.Substring(0, 3);
			}
			return "";
		}

		/// <summary>
		/// Requisition types are listed as "01 - NAME": the code is the first two characters.
		/// </summary>
		private string getCodigoTipo()
		{
			if (cbTipo.SelectedIndex >= 0)
			{
				return cbTipo.Text.Substring(0, 2);
			}
			return "";
		}

		/// <summary>
		/// One try covers all three server calls, so an exception while listing stores also skips
		/// sectors and types. A reply with Sucesso false just leaves that combo empty and moves on.
		/// A single store is preselected and its combo disabled, which focoInicial relies on.
		/// </summary>
		private void listar()
		{
			cbLoja.Items.Clear();
			cbSetor.Items.Clear();
			cbTipo.Items.Clear();
			try
			{
				// Lets the form process pending window messages, such as painting, before the
				// server calls block the UI thread.
				Application.DoEvents();
				RespostaListagemLojas resultado = ProtocoloHelper.listarLojas(this.codigoOperador);
				if (resultado.Sucesso)
				{
					foreach (string loja in resultado.Lojas)
					{
						cbLoja.Items.Add(loja);
					}
					if (cbLoja.Items.Count == 1)
					{
						cbLoja.SelectedIndex = 0;
						cbLoja.Enabled = false;
					}
				}
				RespostaListagemSetores respostaSetores = ProtocoloHelper.listarSetores();
				if (respostaSetores.Sucesso)
				{
					foreach (string setor in respostaSetores.Setores)
					{
						cbSetor.Items.Add(setor);
					}
				}
				RespostaListagemTipoRequisicaoConsumo respostaTipos = ProtocoloHelper.listaTiposDeRequisicao();
				if (respostaTipos.Sucesso)
				{
					foreach (string tipo in respostaTipos.Tipos)
					{
						cbTipo.Items.Add(tipo);
					}
				}
			}
			catch (Exception ex)
			{
				GUIUtils.Erro("Falha ao listar: " + ex.Message);
			}
			finally
			{
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Shows a message and focuses the store combo when no store is selected. validarSetor and
		/// validarTipo follow the same pattern for their combos.
		/// </summary>
		private bool validarLoja()
		{
			if (string.IsNullOrEmpty(getCodigoLoja()))
			{
				GUIUtils.Mensagem("Loja não definida");
				GUIUtils.Foco(cbLoja);
				return false;
			}
			return true;
		}

		private bool validarSetor()
		{
			if (string.IsNullOrEmpty(getCodigoSetor()))
			{
				GUIUtils.Mensagem("Setor não definido");
				GUIUtils.Foco(cbSetor);
				return false;
			}
			return true;
		}

		private bool validarTipo()
		{
			if (string.IsNullOrEmpty(getCodigoTipo()))
			{
				GUIUtils.Mensagem("Tipo não definido");
				GUIUtils.Foco(cbTipo);
				return false;
			}
			return true;
		}

		private void avancar()
		{
			// The non-short-circuit & runs all three validators, so every missing field gets its
			// message and focus ends on the last one that failed. For example, with store and type
			// missing, two messages appear and focus lands on the type combo.
			if (validarLoja() & validarSetor() & validarTipo())
			{
				// The dialog calls SalvarRequisicao to save and ValidarProduto for each typed
				// product.
				FormDigitacaoMultipla tela = new FormDigitacaoMultipla();
				tela.setEventoSalvarContagem(new EventoSalvarDigitacao(SalvarRequisicao));
				tela.setEventoValidarProduto(new EventoValidarProduto(ValidarProduto));
				tela.setTitulo("Requisição Consumo");
				tela.setExibirNaoDigitados(false);
				GUIUtils.ExibirDialogo(tela);
				focoInicial();
			}
		}

		/// <summary>
		/// Save callback for the dialog. It sends store, sector, type, the current operator and the
		/// entries, shows the server's error on failure, and returns Sucesso so the dialog can tell
		/// whether saving worked.
		/// </summary>
		public bool SalvarRequisicao(Digitacoes digitacoes)
		{
			RespostaBasica resposta = ProtocoloHelper.EncerrarRequisicaoConsumo(this.getCodigoLoja(), this.getCodigoSetor(), this.getCodigoTipo(), DadosSistema.getInstance().getCodigoOperador(), digitacoes);
			if (!resposta.Sucesso)
			{
				GUIUtils.Erro("Não foi possível encerrar a requisição. " + resposta.MensagemErro);
			}
			return resposta.Sucesso;
		}

		/// <summary>
		/// Unit type sent with product lookups on this screen; FormConsultaProduto sends "V"
		/// instead.
		/// </summary>
		private string getTipoUnidade()
		{
			return "C";
		}

		/// <summary>
		/// Product-check callback. On success it fills the ref outputs from the server reply and
		/// returns true. On a failed reply or an exception only mensagem is set, and the other refs
		/// keep what the caller passed.
		/// </summary>
		private bool ValidarProduto(string codigoProduto, ref string codigo, ref string descricao, ref string unidade, ref double quantidade, ref bool balanca, ref string mensagem)
		{
			try
			{
				RespostaConsultaProduto resposta = ProtocoloHelper.consultarProdutos(codigoProduto, this.getCodigoLoja(), this.getTipoUnidade());
				if (resposta.Sucesso)
				{
					codigo = resposta.Codigo;
					descricao = resposta.Descricao;
					unidade = resposta.Unidade;
					balanca = resposta.Balanca;
					quantidade = resposta.Quantidade;
					return true;
				}
				else
				{
					mensagem = resposta.MensagemErro;
					return false;
				}
			}
			catch (Exception ex)
			{
				mensagem = ex.Message;
				return false;
			}
		}

		private void cbLoja_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// With &&, validation runs only on Enter; other keys pass through untouched.
			if (e.KeyChar == (char)Keys.Enter && validarLoja())
			{
				GUIUtils.Foco(cbSetor);
			}
		}

		private void cbSetor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter && validarSetor())
			{
				GUIUtils.Foco(cbTipo);
			}
		}

		private void cbTipo_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter in the last combo validates all three fields through avancar, not only the
			// type.
			if (e.KeyChar == (char)Keys.Enter)
			{
				avancar();
			}
		}

		private void btAvancar_Click(object sender, EventArgs e)
		{
			avancar();
		}
	}
}
