/*
 * Lets the operator pick a store, an origin location, a destination location and, for some
 * destinations, a damage reason, and then opens a multi-item entry dialog. The constructor loads
 * the stores and reasons. Selecting a store loads its locations, and selecting a destination asks
 * the server for that location's type, which turns the reason combo on or off. Each code is cut
 * from the leading characters of the selected combo text. The entry dialog calls back into
 * ValidarProduto for each product and into SalvarDigitacaoDaTransfenciaEntreLocais to send the
 * finished transfer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tipos;
using Protocolo;
using Configuracoes;
using Utils;

namespace Formularios
{
	public class FormConfiguracaoTransferenciaLocal : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox cbLocalDestino;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbLocalOrigem;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbLoja;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btAvancar;
		private System.Windows.Forms.Label lbMotivoAvaria;
		private System.Windows.Forms.ComboBox cbMotivoAvaria;
		/// <summary>
		/// Read once in the constructor and used only to list the stores; the save callback reads
		/// the operator code from DadosSistema again.
		/// </summary>
		private string codigoOperador;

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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cbLocalDestino = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbLocalOrigem = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbLoja = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btAvancar = new System.Windows.Forms.Button();
			this.lbMotivoAvaria = new System.Windows.Forms.Label();
			this.cbMotivoAvaria = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// cbLocalDestino
			// 
			this.cbLocalDestino.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbLocalDestino.Location = new System.Drawing.Point(103, 57);
			this.cbLocalDestino.Name = "cbLocalDestino";
			this.cbLocalDestino.Size = new System.Drawing.Size(526, 23);
			this.cbLocalDestino.TabIndex = 31;
			this.cbLocalDestino.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbLocalDestino_KeyPress);
			this.cbLocalDestino.SelectedValueChanged += new System.EventHandler(this.cbLocalDestino_SelectedValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 61);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.Text = "Local destino:";
			// 
			// cbLocalOrigem
			// 
			this.cbLocalOrigem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbLocalOrigem.Location = new System.Drawing.Point(103, 31);
			this.cbLocalOrigem.Name = "cbLocalOrigem";
			this.cbLocalOrigem.Size = new System.Drawing.Size(526, 23);
			this.cbLocalOrigem.TabIndex = 30;
			this.cbLocalOrigem.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbLocalOrigem_KeyPress);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(94, 16);
			this.label2.Text = "Local origem:";
			// 
			// cbLoja
			// 
			this.cbLoja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbLoja.Location = new System.Drawing.Point(50, 4);
			this.cbLoja.Name = "cbLoja";
			this.cbLoja.Size = new System.Drawing.Size(579, 23);
			this.cbLoja.TabIndex = 29;
			this.cbLoja.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbLoja_KeyPress);
			this.cbLoja.SelectedValueChanged += new System.EventHandler(this.carregarLocais);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 16);
			this.label1.Text = "Loja:";
			// 
			// btAvancar
			// 
			this.btAvancar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btAvancar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btAvancar.Location = new System.Drawing.Point(0, 417);
			this.btAvancar.Name = "btAvancar";
			this.btAvancar.Size = new System.Drawing.Size(638, 38);
			this.btAvancar.TabIndex = 37;
			this.btAvancar.Text = "AVANÇAR";
			this.btAvancar.Click += new System.EventHandler(this.AvancarParaDigitacao);
			// 
			// lbMotivoAvaria
			// 
			this.lbMotivoAvaria.Location = new System.Drawing.Point(10, 83);
			this.lbMotivoAvaria.Name = "lbMotivoAvaria";
			this.lbMotivoAvaria.Size = new System.Drawing.Size(96, 16);
			this.lbMotivoAvaria.Text = "Mot. avaria:";
			// 
			// cbMotivoAvaria
			// 
			this.cbMotivoAvaria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbMotivoAvaria.Enabled = false;
			this.cbMotivoAvaria.Location = new System.Drawing.Point(103, 83);
			this.cbMotivoAvaria.Name = "cbMotivoAvaria";
			this.cbMotivoAvaria.Size = new System.Drawing.Size(526, 23);
			this.cbMotivoAvaria.TabIndex = 43;
			this.cbMotivoAvaria.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbMotivoAvaria_KeyPress);
			// 
			// FormConfiguracaoTransferenciaLocal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.cbMotivoAvaria);
			this.Controls.Add(this.lbMotivoAvaria);
			this.Controls.Add(this.btAvancar);
			this.Controls.Add(this.cbLocalDestino);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbLocalOrigem);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbLoja);
			this.Controls.Add(this.label1);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfiguracaoTransferenciaLocal";
			this.Text = "Configuração Transferência";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// InitializeComponent must run before listar, which fills the combos. When listar
		/// auto-selects a single store, cbLoja's SelectedValueChanged fires carregarLocais, so
		/// locations load during construction. focoInicial runs last so it can skip any combo
		/// listar disabled.
		/// </summary>
		public FormConfiguracaoTransferenciaLocal()
		{
			InitializeComponent();
			codigoOperador =  DadosSistema.getInstance().getCodigoOperador();
			listar();
			focoInicial();
		}

		/// <summary>
		/// Focuses the first enabled combo among store, origin and destination, and leaves focus
		/// unchanged if none is enabled; it also runs again after the entry dialog closes.
		/// </summary>
		private void focoInicial()
		{
			if (cbLoja.Enabled) GUIUtils.Foco(cbLoja);
			else if (cbLocalOrigem.Enabled) GUIUtils.Foco(cbLocalOrigem);
			else if (cbLocalDestino.Enabled) GUIUtils.Foco(cbLocalDestino);
		}

		/// <summary>
		/// Items must be at least six characters long, or Substring throws; an empty result means
		/// nothing is selected, which validarLoja treats as missing.
		/// </summary>
		private string getCodigoLoja()
		{
			if (this.cbLoja.SelectedIndex >= 0)
				return this.cbLoja.Text.Substring(0,6);
			else
				return "";
		}

		/// <summary>
		/// Same rule as the store code, but with the first three characters; the destination getter
		/// below works the same way.
		/// </summary>
		private string getCodigoLocalOrigem()
		{
			if (this.cbLocalOrigem.SelectedIndex >= 0)
				return this.cbLocalOrigem.Text.Substring(0,3);
			else
				return "";
		}

		private string getCodigoLocalDestino()
		{
			if (this.cbLocalDestino.SelectedIndex >= 0)
				return this.cbLocalDestino.Text.Substring(0,3);
			else
				return "";
		}

		private string getCodigoMotivoAvaria()
		{
			// Index 0 is the blank entry added by listar, so it counts as no reason; disabling the
			// combo resets it to that entry. Enabled is not read here: this runs while the entry
			// screen is modal, and Mono then reports the controls of this form as disabled.
			if (this.cbMotivoAvaria.SelectedIndex > 0)
				return this.cbMotivoAvaria.Text.Substring(0,3);
			else
				return "";
		}

		/// <summary>
		/// The two server calls sit in separate try blocks, so a failed store listing still lets
		/// the reasons load. A reply with Sucesso false leaves its combo empty and shows no
		/// message. DoEvents lets pending UI messages run before each blocking call.
		/// </summary>
		private void listar()
		{
			this.cbLoja.Items.Clear();
			this.cbLocalOrigem.Items.Clear();
			this.cbLocalDestino.Items.Clear();
			this.cbMotivoAvaria.Items.Clear();

			/* Carrega as lojas do operador */
			try
			{
				Application.DoEvents();
				RespostaListagemLojas respostaListagemLojas = ProtocoloHelper.listarLojas(this.codigoOperador);
				if (respostaListagemLojas.Sucesso)
				{
					foreach (string loja in respostaListagemLojas.Lojas)
					{
						this.cbLoja.Items.Add(loja);
					}

					// A single store is selected and locked, and the selection triggers
					// carregarLocais.
					if (this.cbLoja.Items.Count == 1)
					{
						this.cbLoja.SelectedIndex = 0;
						this.cbLoja.Enabled = false;
					}
				}
			}
			catch (Exception e)
			{
				GUIUtils.Erro("Falha ao listar lojas: " + e.Message);
			}

			/* Carrega os mótivos de avarias */
			try
			{
				Application.DoEvents();
				RespostaListagemMotivoAvaria respostaListaMotivoAvaria = ProtocoloHelper.listarMotivoAvaria();
				if (respostaListaMotivoAvaria.Sucesso)
				{
					// Blank first entry lets the destination handler reset the selection with
					// SelectedIndex = 0; if the listing fails the combo stays empty and the handler
					// leaves it so.
					this.cbMotivoAvaria.Items.Add("");
					foreach (string motivoAvaria in respostaListaMotivoAvaria.MotivosAvarias)
					{
						this.cbMotivoAvaria.Items.Add(motivoAvaria);
					}
				}
			}
			catch (Exception e)
			{
				GUIUtils.Erro("Falha ao listar: " + e.Message);
			}
		}

		/// <summary>
		/// Each validator shows its own message, moves focus to the offending combo and returns
		/// false.
		/// </summary>
		private bool validarLoja()
		{
			if (this.getCodigoLoja().Equals(string.Empty))
			{
				GUIUtils.Erro("Loja não definida");
				GUIUtils.Foco(this.cbLoja);
				return false;
			}
			return true;
		}

		private bool validarLocalOrigem()
		{
			if (this.getCodigoLocalOrigem().Equals(string.Empty))
			{
				GUIUtils.Erro("Local de origem não definido");
				GUIUtils.Foco(this.cbLocalOrigem);
				return false;
			}
			return true;
		}

		private bool validarLocalDestino()
		{
			if (this.getCodigoLocalDestino().Equals(string.Empty))
			{
				GUIUtils.Erro("Local de destino não definido");
				GUIUtils.Foco(this.cbLocalDestino);
				return false;
			}
			else if (this.getCodigoLocalDestino().Equals(this.getCodigoLocalOrigem()))
			{
				GUIUtils.Erro("Local de destino não pode ser igual ao local de origem");
				GUIUtils.Foco(this.cbLocalDestino);
				return false;
			}
			return true;
		}

		/// <summary>
		/// A reason is required only while the combo is enabled, which happens only for an
		/// AvariasTrocas destination.
		/// </summary>
		private bool validarMotivoAvaria()
		{
			if (this.cbMotivoAvaria.Enabled && getCodigoMotivoAvaria().Equals(string.Empty))
			{
				GUIUtils.Erro("Motivo avaria não definido");
				GUIUtils.Foco(this.cbMotivoAvaria);
				return false;
			}
			return true;
		}

		private void avancar()
		{
			// The non-short-circuit & runs all four validators. With both the store and the
			// destination missing, two messages appear and focus ends on the destination, because
			// the last failing validator wins.
			if (validarLoja() & validarLocalOrigem() & validarLocalDestino() & validarMotivoAvaria())
			{
				FormDigitacaoMultipla formDigitacaoMultipla = new FormDigitacaoMultipla();
				formDigitacaoMultipla.setEventoSalvarContagem(new EventoSalvarDigitacao(this.SalvarDigitacaoDaTransfenciaEntreLocais));
				formDigitacaoMultipla.setEventoValidarProduto(new EventoValidarProduto(this.ValidarProduto));
				formDigitacaoMultipla.setTitulo("Trans. Locais");
				GUIUtils.ExibirDialogo(formDigitacaoMultipla);
				focoInicial();
			}
		}

		/// <summary>
		/// Handles a store change. It re-enables origin and clears both location combos, then fills
		/// both from the same list. Only a single origin is auto-selected and locked; the
		/// destination is never auto-selected.
		/// </summary>
		private void carregarLocais(object sender, System.EventArgs e)
		{
			try
			{
				this.cbLocalOrigem.Items.Clear();
				this.cbLocalOrigem.Enabled = true;
				this.cbLocalDestino.Items.Clear();

				RespostaListagemLocais respostaListagemLocais = ProtocoloHelper.listarLocais(this.getCodigoLoja());
				if (respostaListagemLocais.Sucesso)
				{
					foreach (string local in respostaListagemLocais.Locais)
					{
						this.cbLocalOrigem.Items.Add(local);
					}

					if (this.cbLocalOrigem.Items.Count == 1)
					{
						this.cbLocalOrigem.SelectedIndex = 0;
						this.cbLocalOrigem.Enabled = false;
					}

					foreach (string local in respostaListagemLocais.Locais)
					{
						this.cbLocalDestino.Items.Add(local);
					}
				}
			}
			catch (Exception e1)
			{
				GUIUtils.Erro("Falha ao listar os locais: " + e1.Message);
			}
		}

		private void cbLoja_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter moves to the next enabled field only after the current one validates.
			if (e.KeyChar == (char)Keys.Enter)
			{
				if (this.validarLoja())
				{
					if (this.cbLocalOrigem.Enabled)
					{
						GUIUtils.Foco(this.cbLocalOrigem);
					}
				}
			}
		}

		private void AvancarParaDigitacao(object sender, System.EventArgs e)
		{
			this.avancar();
		}

		/// <summary>
		/// Registered as the save callback. It sends the current form selections, the entered items
		/// and the reason code (empty when none is chosen) and returns the server's success flag.
		/// Exceptions from the call are not caught here.
		/// </summary>
		public bool SalvarDigitacaoDaTransfenciaEntreLocais(Digitacoes digitacoes)
		{
			RespostaBasica resposta = ProtocoloHelper.EncerrarTransferenciaEntreLocais(this.getCodigoLoja(), this.getCodigoLocalOrigem(),
																						this.getCodigoLocalDestino(),
																						DadosSistema.getInstance().getCodigoOperador(), digitacoes, this.getCodigoMotivoAvaria());
			return resposta.Sucesso;
		}

		/// <summary>
		/// Constant unit type passed to every product query.
		/// </summary>
		private string getTipoUnidade()
		{
			return "C";
		}

		/// <summary>
		/// Valida o produto no ERP.
		/// </summary>
		private bool ValidarProduto(string codigoProduto, ref string codigo, ref string descricao, ref string unidade, 
									ref double quantidade, ref bool balanca, ref string mensagem)
		{
			// On success every ref output except mensagem is filled. On a failed reply or an
			// exception only mensagem is set and false is returned, leaving the other refs as
			// passed in.
			try
			{
				RespostaConsultaProduto respostaConsultaProduto = ProtocoloHelper.consultarProdutos(codigoProduto, this.getCodigoLoja(), getTipoUnidade());
				if (respostaConsultaProduto.Sucesso)
				{
					codigo = respostaConsultaProduto.Codigo;
					descricao = respostaConsultaProduto.Descricao;
					unidade = respostaConsultaProduto.Unidade;
					balanca = respostaConsultaProduto.Balanca;
					quantidade = respostaConsultaProduto.Quantidade;
					return true;
				}
				else
				{
					mensagem = respostaConsultaProduto.MensagemErro;
					return false;
				}
			}
			catch (Exception e)
			{
				mensagem = e.Message;
				return false;
			}
		}

		private void cbLocalOrigem_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				if (this.validarLocalOrigem())
				{
					if (this.cbLocalDestino.Enabled)
					{
						GUIUtils.Foco(this.cbLocalDestino);
					}
				}
			}
		}

		/// <summary>
		/// Enter on the destination moves to the reason combo when it is enabled, and otherwise
		/// goes straight to avancar.
		/// </summary>
		private void cbLocalDestino_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				if (this.validarLocalDestino())
				{
					if (this.cbMotivoAvaria.Enabled)
						GUIUtils.Foco(this.cbMotivoAvaria);
					else
						avancar();
				}
			}
		}

		/// <summary>
		/// Any failure, including an exception or an empty TipoLocal reply, leaves tipoLocal as
		/// Nenhum, so the reason combo ends up disabled.
		/// </summary>
		private void cbLocalDestino_SelectedValueChanged(object sender, System.EventArgs e)
		{
			TipoLocal tipoLocal = TipoLocal.Nenhum;

			try
			{
				RespostaTipoLocal respostaTipoLocalDestino = ProtocoloHelper.consultarTipoLocal(this.getCodigoLoja(), this.getCodigoLocalDestino());
				if (respostaTipoLocalDestino.Sucesso)
				{
					// The first element of the reply is cast directly, so it is matched to enum
					// members by its numeric value.
					tipoLocal = (TipoLocal)respostaTipoLocalDestino.TipoLocal[0];
				}
			}
			catch (Exception e1)
			{
				GUIUtils.Erro("Falha ao listar os locais: " + e1.Message);
			}

			if (tipoLocal == TipoLocal.AvariasTrocas)
			{
				this.cbMotivoAvaria.Enabled = true;
			}
			else
			{
				if (this.cbMotivoAvaria.Items.Count > 0)
					this.cbMotivoAvaria.SelectedIndex = 0;
				this.cbMotivoAvaria.Enabled = false;
			}
		}

		private void cbMotivoAvaria_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				// avancar validates all fields again before opening the entry dialog.
				if (this.validarMotivoAvaria())
				{
					this.avancar();
				}
			}
		}
	}
}
