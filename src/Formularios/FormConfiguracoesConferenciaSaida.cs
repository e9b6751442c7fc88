/*
 * Lets the operator pick a store and an order type, type an order code, and check that order with
 * the server. It then opens a FormDigitacaoMultipla dialog wired with callbacks for product
 * lookup, quantity limits, final validation and saving. The store list is loaded from the server
 * during construction, and a single store is preselected and locked. Type index 0 (VENDA) sends
 * every server call to the sale variants and any other index to the transfer variants. The
 * callbacks read the store and order code from the controls each time the dialog calls them, so
 * those controls supply the context for the whole session.
 */
namespace Formularios
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Utils;
	using Protocolo;

	public class FormConfiguracoesConferenciaSaida : System.Windows.Forms.Form
	{
		/// <summary>
		/// Operator code read once in the constructor and used for the store listing and the
		/// product queries; the save callbacks read it again from DadosSistema instead.
		/// </summary>
		private string codigoOperador;
		private System.Windows.Forms.Button btAvancar;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbLoja;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbTipo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtCodigo;

		public FormConfiguracoesConferenciaSaida()
		{
			this.InitializeComponent();
			// InitializeComponent must run first because listar fills the combos, and focoInicial
			// comes last because listar may disable the store combo.
			codigoOperador = Configuracoes.DadosSistema.getInstance().getCodigoOperador();
			listar(); 
			focoInicial();
		}

		/// <summary>
		/// Focuses the first enabled control among store, type and code; when listar has locked a
		/// single store, focus starts on the type combo.
		/// </summary>
		private void focoInicial()
		{
			if (cbLoja.Enabled)
			{
				GUIUtils.Foco(cbLoja);
			}
			else if (cbTipo.Enabled)
			{
				GUIUtils.Foco(cbTipo);
			}
			else if (txtCodigo.Enabled)
			{
				GUIUtils.Foco(txtCodigo);
			}
		}

		private string getCodigoLoja()
		{
			// An empty result means no store is selected, which validarLoja turns into an error;
			// otherwise the first six characters of the item text are taken as the store code sent
			// in every request.
			if (this.cbLoja.SelectedIndex >= 0)
			{
				return this.cbLoja.Text.Substring(0, 6);
			}

			return "";
		}

		private string getCodigoTipo()
		{
			// Only the emptiness of this value is tested. With the designer items it yields "VE"
			// for VENDA and "TR" for TRANSFERENCIA, while requests choose their variant by
			// SelectedIndex instead.
			if (this.cbTipo.SelectedIndex >= 0)
			{
				return this.cbTipo.Text.Substring(0, 2);
			}

			return "";
		}

		private void listar()
		{
			// Clearing first keeps a repeated call from adding the stores twice.
			this.cbLoja.Items.Clear();
			try
			{
				RespostaListagemLojas resposta = ProtocoloHelper.listarLojas(this.codigoOperador);

				if (resposta.Sucesso)
				{
					foreach (string loja in resposta.Lojas)
					{
						this.cbLoja.Items.Add(loja);
					}

					// With exactly one store there is nothing to choose, so it is selected and the
					// combo disabled; focoInicial then skips it.
					if (this.cbLoja.Items.Count == 1)
					{
						this.cbLoja.SelectedIndex = 0;
						this.cbLoja.Enabled = false;
					}
				}
			}
			catch (Exception e)
			{
				// On failure the combo stays empty, so validarLoja blocks advancing until a store
				// exists.
				GUIUtils.Erro("Falha ao listar: " + e.Message);
			}
			
			// Runs whether or not the listing succeeded and defaults the type to VENDA; the change
			// event this raises clears txtCodigo.
			cbTipo.SelectedIndex = 0;
		}

		private bool validarLoja()
		{
			if (string.IsNullOrEmpty(this.getCodigoLoja()))
			{
				GUIUtils.Erro("Loja não definida");
				GUIUtils.Foco(cbLoja);

				return false;
			}

			return true;
		}

		private bool validarTipo()
		{
			if (string.IsNullOrEmpty(getCodigoTipo()))
			{
				GUIUtils.Erro("Tipo não definido");
				GUIUtils.Foco(cbTipo);

				return false;
			}

			return true;
		}

		/// <summary>
		/// Checks that a code was typed and that the server knows that order for the selected
		/// store, using the sale or transfer query according to the type index. Every failure path
		/// shows a message, puts focus back on the code box and returns false.
		/// </summary>
		private bool validarPedido()
		{
			if (string.IsNullOrEmpty(txtCodigo.Text))
			{
				GUIUtils.Erro("Código do pedido não definido");
				GUIUtils.Foco(txtCodigo);

				return false;
			}

			RespostaBasica resposta;

			try
			{
				if (this.cbTipo.SelectedIndex == 0)
				{
					resposta = ProtocoloHelper.ConsultarPedidoVenda(getCodigoLoja(), this.txtCodigo.Text);
				}
				else
				{
					resposta = ProtocoloHelper.ConsultarPedidoTransferencia(getCodigoLoja(), this.txtCodigo.Text);
				}
			}
			catch (Exception e)
			{
				GUIUtils.Erro("Falha ao consultar o pedido: " + e.Message);
				GUIUtils.Foco(txtCodigo);

				return false;
			}

			if (!resposta.Sucesso)
			{
				GUIUtils.Erro(resposta.MensagemErro);
				GUIUtils.Foco(txtCodigo);

				return false;
			}

			return true;
		}

		/// <summary>
		/// Tests the same condition as validarTipo; on Enter in the code box it only guards the
		/// call to avancar, which repeats all checks.
		/// </summary>
		private bool validarCodigo()
		{
			if (string.IsNullOrEmpty(getCodigoTipo()))
			{
				GUIUtils.Erro("Tipo não definido");
				GUIUtils.Foco(cbTipo);

				return false;
			}

			return true;
		}

		private void avancar()
		{
			// The non-short-circuit & evaluates all three checks, so each failing one shows its
			// own message, and validarPedido queries the server even when no store is selected.
			if (validarLoja() & validarTipo() & validarPedido())
			{
				FormDigitacaoMultipla formDigitacao = new FormDigitacaoMultipla();

				// Index 0 is VENDA: all four callbacks and the title come from the sale variants;
				// any other index uses the transfer variants.
				if (this.cbTipo.SelectedIndex == 0)
				{
					formDigitacao.setEventoSalvarContagem(new Tipos.EventoSalvarDigitacao(this.SalvarDigitacaoDaRequisicaoPedidoVenda));
					formDigitacao.setEventoValidarProduto(new Tipos.EventoValidarProduto(this.ValidarProdutoConferenciaPedidoVenda));
					formDigitacao.setEventoValidarQuantidade(new Tipos.EventoValidarQuantidadeDigitada(this.ValidarQuantidadeDigitadaNaConferenciaDoPedidoVenda));
					formDigitacao.setEventoValidacaoDigitacao(new Tipos.EventoValidacaoDigitacaoConferenciaSaida(ValidarDigitacaoConferenciaDePedidoDeVenda));
					formDigitacao.setTitulo("Conferência Pedido Venda");
				}
				else
				{
					formDigitacao.setEventoSalvarContagem(new Tipos.EventoSalvarDigitacao(this.SalvarDigitacaoDaRequisicaoPedidoTransferencia));
					formDigitacao.setEventoValidarProduto(new Tipos.EventoValidarProduto(this.ValidarProdutoConferenciaPedidoTransferencia));
					formDigitacao.setEventoValidarQuantidade(new Tipos.EventoValidarQuantidadeDigitada(this.ValidarQuantidadeDigitadaNaConferenciaDoPedidoTransferencia));
					formDigitacao.setEventoValidacaoDigitacao(new Tipos.EventoValidacaoDigitacaoConferenciaSaida(ValidarDigitacaoConferenciaDeTransferencia));
					formDigitacao.setTitulo("Conferência Pedido Transferência");
				}

				formDigitacao.setConsiderarQuantidadeJaDigitada(true);
				GUIUtils.ExibirDialogo(formDigitacao);
				// Runs after the modal dialog closes, returning focus to the first enabled field
				// for the next order.
				focoInicial();
			}
		}

		private void AvancarParaDigitacao(object sender, System.EventArgs e)
		{
			avancar();
		}

		/// <summary>
		/// Closes the sale conference with the entries and reports only the success flag.
		/// Exceptions from the call are not caught here and reach the dialog that invoked the
		/// callback.
		/// </summary>
		private bool SalvarDigitacaoDaRequisicaoPedidoVenda(Tipos.Digitacoes digitacoes)
		{
			RespostaBasica resposta = ProtocoloHelper.EncerrarConferenciaPedidoVenda(getCodigoLoja(), this.txtCodigo.Text, Configuracoes.DadosSistema.getInstance().getCodigoOperador(), digitacoes);

			return resposta.Sucesso;
		}

		private bool SalvarDigitacaoDaRequisicaoPedidoTransferencia(Tipos.Digitacoes digitacoes)
		{
			RespostaBasica resposta = ProtocoloHelper.EncerrarConferenciaPedidoTransferencia(getCodigoLoja(), this.txtCodigo.Text, Configuracoes.DadosSistema.getInstance().getCodigoOperador(), digitacoes);

			return resposta.Sucesso;
		}

		/// <summary>
		/// Clears the caller's list first so products from an earlier attempt do not linger. On
		/// rejection it warns, copies the server's uncounted products into that list and returns
		/// false.
		/// </summary>
		private bool ValidarDigitacaoConferenciaDeTransferencia(Tipos.Digitacoes digitacoes, ref Tipos.ProdutosNaoContados produtosNaoConferidos)
		{
			produtosNaoConferidos.Clear();
			RespostaValidacaoDigitacaoConferenciaTransferencia resposta = ProtocoloHelper.ValidarDigitacoesDaConferenciaDeTransferencia(getCodigoLoja(), this.txtCodigo.Text, digitacoes);
			if (!resposta.Sucesso)
			{
				GUIUtils.Mensagem("Atenção!!! Alguns produtos não foram conferidos");
				foreach (Tipos.ProdutoNaoContado produto in resposta.Produtos)
				{
					produtosNaoConferidos.Add(produto);
				}
				return false;
			}

			return true;
		}

		/// <summary>
		/// Same flow as the transfer check, using the sale validation request.
		/// </summary>
		private bool ValidarDigitacaoConferenciaDePedidoDeVenda(Tipos.Digitacoes digitacoes, ref Tipos.ProdutosNaoContados produtosNaoConferidos)
		{
			produtosNaoConferidos.Clear();
			RespostaValidacaoDigitacaoConferenciaPedidoVenda resposta = ProtocoloHelper.ValidarDigitacoesDaConferenciaDePedidoDeVenda(getCodigoLoja(), this.txtCodigo.Text, digitacoes);
			if (!resposta.Sucesso)
			{
				GUIUtils.Mensagem("Atenção!!! Alguns produtos não foram conferidos");
				foreach (Tipos.ProdutoNaoContado produto in resposta.Produtos)
				{
					produtosNaoConferidos.Add(produto);
				}
				return false;
			}

			return true;
		}

		/// <summary>
		/// Looks up a scanned product within the current sale order. On success it fills codigo,
		/// descricao, unidade and balanca and leaves quantidade untouched; on rejection or
		/// exception it puts the text in mensagem and returns false.
		/// </summary>
		private bool ValidarProdutoConferenciaPedidoVenda(string codigoProduto, ref string codigo, ref string descricao, ref string unidade, ref double quantidade, ref
			 bool balanca, ref string mensagem)
		{
			try
			{
				RespostaConsultaProdutoConferenciaPedidoVenda resposta = ProtocoloHelper.consultarProdutoConferenciaPedidoVenda(getCodigoLoja(), this.txtCodigo.Text, this.codigoOperador, codigoProduto);
				if (resposta.Sucesso)
				{
					codigo = resposta.Codigo;
					descricao = resposta.Descricao;
					unidade = resposta.Unidade;
					balanca = resposta.Balanca;
                    return true;
				}
				else
				{
					mensagem = resposta.MensagemErro;
					return false;
				}
			}
			catch (Exception e)
			{
				mensagem = e.Message;
				return false;
			}
		}

		/// <summary>
		/// Transfer counterpart of the sale product lookup, with the same outputs and failure
		/// handling.
		/// </summary>
		private bool ValidarProdutoConferenciaPedidoTransferencia(string codigoProduto, ref string codigo, ref string descricao, ref string unidade, ref double quantidade, ref
			bool balanca, ref string mensagem)
		{
			try
			{
				RespostaConsultaProdutoConferenciaPedidoTransferencia resposta = ProtocoloHelper.consultarProdutoConferenciaPedidoTransferencia(getCodigoLoja(), this.txtCodigo.Text, this.codigoOperador, codigoProduto);
				if (resposta.Sucesso)
				{
					codigo = resposta.Codigo;
					descricao = resposta.Descricao;
					unidade = resposta.Unidade;
					balanca = resposta.Balanca;
					return true;
				}
				else
				{
					mensagem = resposta.MensagemErro;
					return false;
				}
			}
			catch (Exception e)
			{
				mensagem = e.Message;
				return false;
			}
		}

		/// <summary>
		/// Queries the product again on every entry and compares the running total with
		/// QuantidadeMaxima, where -1 means no limit. Example: with a maximum of 10 and 7 already
		/// accumulated, typing 3 gives 10 and passes, while typing 4 gives 11 and is rejected with
		/// mensagem set.
		/// </summary>
		public bool ValidarQuantidadeDigitadaNaConferenciaDoPedidoVenda(string codigoProduto, double quantidade, double quantidadeAcumulada, ref string mensagem)
		{
			try
			{
				RespostaConsultaProdutoConferenciaPedidoVenda resposta = ProtocoloHelper.consultarProdutoConferenciaPedidoVenda(getCodigoLoja(), this.txtCodigo.Text, this.codigoOperador, codigoProduto);
				if (resposta.Sucesso)
				{
					if(resposta.QuantidadeMaxima == -1)
					{
						return true;
					}
					else if ((quantidade + quantidadeAcumulada) > resposta.QuantidadeMaxima)
					{
						mensagem = "Quantidade ultrapassa a quantidade solicitada";
						return false;
					}
					
					return true;
				}
				else
				{
					mensagem = resposta.MensagemErro;
					return false;
				}
			}
			catch (Exception e)
			{
				mensagem = e.Message;
				return false;
			}
		}

		/// <summary>
		/// Transfer version of the quantity check, with the same -1 rule and the same strict
		/// greater-than comparison.
		/// </summary>
		public bool ValidarQuantidadeDigitadaNaConferenciaDoPedidoTransferencia(string codigoProduto, double quantidade, double quantidadeAcumulada, ref string mensagem)
		{
			try
			{
				RespostaConsultaProdutoConferenciaPedidoTransferencia resposta = ProtocoloHelper.consultarProdutoConferenciaPedidoTransferencia(getCodigoLoja(), this.txtCodigo.Text, this.codigoOperador, codigoProduto);
				if (resposta.Sucesso)
				{
					if (resposta.QuantidadeMaxima == -1)
					{
						return true;
					}
					else if ((quantidade + quantidadeAcumulada) > resposta.QuantidadeMaxima)
					{
						mensagem = "Quantidade ultrapassa a quantidade solicitada";
						return false;
					}

					return true;
				}
				else
				{
					mensagem = resposta.MensagemErro;
					return false;
				}
			}
			catch (Exception e)
			{
				mensagem = e.Message;
				return false;
			}
		}

		private void cbLoja_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter on the store combo validates it and moves on to the type combo when that combo
			// is enabled.
			if (e.KeyChar == '\r')
			{
				if (validarLoja() && cbTipo.Enabled)
				{
					GUIUtils.Foco(cbTipo);
				}
			}
		}

		private void cbTipo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				if (validarTipo() && this.txtCodigo.Enabled)
				{
					GUIUtils.Foco(this.txtCodigo);
				}
			}
		}

		private void btAvancar_Click(object sender, System.EventArgs e)
		{
			avancar();
		}

		private void ValidarCodigoDoPedidoEAvancar(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the code box only checks the type here; avancar then runs the store, type
			// and order checks again.
			if (e.KeyChar == '\r')
			{
				if (validarCodigo())
				{
					avancar();
				}
			}
		}

		private void cbTipo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Changing the type empties the code so a code typed for one type is not checked under
			// the other.
			this.txtCodigo.Text = "";
		}

		#region Código gerado pelo Windows Form Designer

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btAvancar = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.cbLoja = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbTipo = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCodigo = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btAvancar
			// 
			this.btAvancar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btAvancar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btAvancar.Location = new System.Drawing.Point(0, 420);
			this.btAvancar.Name = "btAvancar";
			this.btAvancar.Size = new System.Drawing.Size(638, 35);
			this.btAvancar.TabIndex = 47;
			this.btAvancar.Text = "AVANÇAR";
			this.btAvancar.Click += new System.EventHandler(this.btAvancar_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(7, 34);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(36, 20);
			this.label3.Text = "Tipo:";
			// 
			// cbLoja
			// 
			this.cbLoja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cbLoja.Location = new System.Drawing.Point(59, 4);
			this.cbLoja.Name = "cbLoja";
			this.cbLoja.Size = new System.Drawing.Size(567, 23);
			this.cbLoja.TabIndex = 44;
			this.cbLoja.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbLoja_KeyPress);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 16);
			this.label1.Text = "Loja:";
			// 
			// cbTipo
			// 
			this.cbTipo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cbTipo.Items.Add("VENDA");
			this.cbTipo.Items.Add("TRANSFERENCIA");
			this.cbTipo.Location = new System.Drawing.Point(59, 31);
			this.cbTipo.Name = "cbTipo";
			this.cbTipo.Size = new System.Drawing.Size(567, 23);
			this.cbTipo.TabIndex = 45;
			this.cbTipo.SelectedIndexChanged += new System.EventHandler(this.cbTipo_SelectedIndexChanged);
			this.cbTipo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbTipo_KeyPress);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 61);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 20);
			this.label2.Text = "Código:";
			// 
			// txtCodigo
			// 
			this.txtCodigo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCodigo.Location = new System.Drawing.Point(59, 58);
			this.txtCodigo.Name = "txtCodigo";
			this.txtCodigo.Size = new System.Drawing.Size(567, 23);
			this.txtCodigo.TabIndex = 53;
			this.txtCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidarCodigoDoPedidoEAvancar);
			// 
			// FormConfiguracoesConferenciaSaida
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.txtCodigo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btAvancar);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbTipo);
			this.Controls.Add(this.cbLoja);
			this.Controls.Add(this.label1);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfiguracoesConferenciaSaida";
			this.Text = "Configuração Conferência Saida";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
