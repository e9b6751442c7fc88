/*
 * Records product counts for the current conference on the server. The operator types a product
 * code and presses Enter; validarProduto looks it up, fills the description and unit, relabels the
 * quantity as weight for scale products and sets produtoControlaValidade. salvarDigitacao reads
 * that flag to choose between one plain count call and the FormControleValidade dialog, whose save
 * callback posts one call per validity entry. With unit counting checked, the quantity is fixed at
 * 1 and Enter on the code saves at once. Closing the conference asks for confirmation and closes
 * the form only when the server accepts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tipos;
using Protocolo;
using Configuracoes;
using Utils;

using Coletor;

namespace Formularios
{
	public class FormDigitacaoConferencia:Form
	{
		private long codigoConferencia;
		private string idConferencia;
		private string codigoConferente;
		private bool  produtoControlaValidade;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btSalvarDigitacao;
		private System.Windows.Forms.TextBox txtQuantidade;
		private System.Windows.Forms.Label lbTipoQuantidade;
		private System.Windows.Forms.TextBox txtCodigo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btEncerrar;
		private System.Windows.Forms.Label lbID;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtDescricao;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtUnidade;
		private System.Windows.Forms.CheckBox cbContagemUnitaria;
		public FormDigitacaoConferencia()
		{
			//
			// Necessário para suporte ao Windows Form Designer
			//
			InitializeComponent();
			// The conference code, conference id and operator are read once here and reused by
			// every server call this form makes.
			this.codigoConferencia = ConfiguracaoConferencia.getInstance().getCodigoConferencia();
			this.idConferencia = ConfiguracaoConferencia.getInstance().getIdConferencia();
			this.codigoConferente = DadosSistema.getInstance().getCodigoOperador();
			GUIUtils.Foco(this.txtCodigo);
		}
		
		/// <summary>
		/// Called back by FormControleValidade with the entered quantity and validity pairs. Each
		/// pair goes out as its own call using the code still in txtCodigo, so the fields must not
		/// be cleared before this runs. A failed pair shows an error and the loop moves on to the
		/// next. The result is true once the loop ends, and the finally clears the fields and
		/// returns focus to the code box.
		/// </summary>
		private bool salvarValidades(ControlesValidade controlesValidade)
		{
			try{
				this.Enabled = false;
				Application.DoEvents();
				foreach (ControleValidade controleValidade in controlesValidade)
				{
					try{
						RespostaBasica resposta = ProtocoloHelper.contagemConferenciaValidade(codigoConferencia,
						                                                                      this.codigoConferente,
						                                                                      this.txtCodigo.Text,
						                                                                      controleValidade.getQuantidade(),
						                                                                      controleValidade.getValidade());
						Application.DoEvents();
						if(!resposta.Sucesso)
						{
							GUIUtils.Erro("Não foi possível salvar a digitação: " + resposta.MensagemErro);
						}
					}
					catch(Exception excecao)
					{
						GUIUtils.Erro("Não foi possível salvar a digitação: " + excecao.Message);
					}
				}
				return true;
			}finally{
				this.limparControles();
				this.Enabled = true;
				GUIUtils.Foco( this.txtCodigo );
			}
		}
		
		private void verificarValidadesProduto()
		{
			FormControleValidade formControleValidade = new FormControleValidade();
			// Passes the typed quantity, already checked by validarQuantidade, and the product
			// description to the dialog, then registers salvarValidades as its save callback.
			formControleValidade.setDados(Convert.ToDouble( this.txtQuantidade.Text),
			                              this.txtDescricao.Text);
			formControleValidade.setEventoSalvarValidades( new EventoSalvarValidades(this.salvarValidades) );
			GUIUtils.ExibirDialogo(formControleValidade);
		}
		
		/// <summary>
		/// Empty code clears description and unit and returns false. After a lookup this returns
		/// false when the product was not found or the call threw, so callers stop there.
		/// </summary>
		private bool validarProduto()
		{
			if(txtCodigo.Text == null || txtCodigo.Text.Equals(""))
			{
				txtDescricao.Text = "";
				txtUnidade.Text = "";
				GUIUtils.Mensagem("Produto inválido");
				GUIUtils.Foco(txtCodigo);
				return false;
			}
			try{
				this.Enabled = false;
				Application.DoEvents();
				try{
					RespostaConsultaProdutoConferencia retorno = ProtocoloHelper.consultarProdutosConferencia(this.codigoConferencia,
					                                                                                           txtCodigo.Text);
					Application.DoEvents();
					if( retorno.Sucesso )
					{
						txtDescricao.Text = retorno.Descricao;
						txtUnidade.Text = retorno.Unidade;
						// Scale products label the field as weight, but the value is still sent as
						// the same double quantity.
						if(retorno.Balanca)
						{
							this.lbTipoQuantidade.Text = "Peso:";
						}
						else
						{
							this.lbTipoQuantidade.Text = "Quant.:";
						}
						// Kept for salvarDigitacao, which uses it to decide whether to open the
						// validity dialog.
						produtoControlaValidade = retorno.ControlaValidade;
					}
					else
					{
						GUIUtils.Erro(retorno.MensagemErro);
						return false;
					}
				}catch(Exception excecao){
					GUIUtils.Erro("Não foi possível localizar o produto: " + excecao.Message);
					return false;
				}
			}finally{
				// Runs on every path, including the early returns, so the form is not left
				// disabled. Callers that move focus elsewhere do so after this.
				this.Enabled = true;
				GUIUtils.Foco( this.txtCodigo );
			}
			return true;
		}

		private bool validarQuantidade(TextBox controle)
		{
			if(controle.Text == null || controle.Text.Equals(""))
			{
				GUIUtils.Mensagem("Informe a quantidade");
				GUIUtils.Foco(controle);
				return false;
			}
			try
			{
				// Only checks that the text parses as a double under the current culture. The
				// value is discarded and parsed again when saving, so "abc" fails here and "2,5"
				// or "2.5" passes depending on the culture.
				Convert.ToDouble(controle.Text);
			}
			catch
			{
				GUIUtils.Mensagem("Quantidade inválida");
				GUIUtils.Foco(controle);
				return false;
			}
			return true;
		}
		
		private void limparControles(){
			txtDescricao.Text = "";
			txtUnidade.Text = "";
			txtCodigo.Text = "";
			// With unit counting on, the quantity resets to "1" so the next product can be saved
			// straight from the code field.
			if(this.cbContagemUnitaria.Checked)
			{
				this.txtQuantidade.Text = "1";
			}
			else
			{
				this.txtQuantidade.Text = "";
			}
			this.lbTipoQuantidade.Text = "Quant.:";
		}
		
		private void ValidarCodigoEAvancarParaOProximoControle(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				if(this.validarProduto() == true){
					// Unit counting skips the quantity box and saves immediately, which runs the
					// product lookup again inside validarDados.
					if(this.cbContagemUnitaria.Checked)
					{
						this.salvarDigitacao();
					}
					else
					{
						GUIUtils.Foco( this.txtQuantidade );
					}
				}
			}
		}

		private void ValidarQuantidadeEmbalagensEAvancarParaProximoControle(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				if( this.validarQuantidade( this.txtQuantidade ) == true ){
					this.salvarDigitacao();
				}
			}
		}

		private void Salvar(object sender, System.EventArgs e)
		{
			this.salvarDigitacao();
		}

		private bool validarDados()
		{
			// Short-circuits, so the quantity is not checked when the product fails. The product
			// lookup runs again here, so a save from the button uses fresh data for the code now
			// typed.
			return ( this.validarProduto() &&
				validarQuantidade( this.txtQuantidade ) );
		}

		private void salvarDigitacao()
		{
			if( this.validarDados() == true )
			{
				this.Enabled = false;
				Application.DoEvents();
				try{
					// In the validity branch nothing is sent from here and the fields stay filled.
					// The dialog's callback sends the entries and then clears the fields.
					if( produtoControlaValidade )
					{
						verificarValidadesProduto();
					}
					else
					{
						RespostaBasica resposta = ProtocoloHelper.contagemConferencia(this.codigoConferencia,
						                                                              this.codigoConferente,
						                                                              this.txtCodigo.Text,
						                                                              System.Convert.ToDouble(this.txtQuantidade.Text));
						Application.DoEvents();
						// Fields are cleared only on success, so a rejected count can be retried
						// without retyping.
						if(resposta.Sucesso)
						{
							this.limparControles();
						}
						else
						{
							GUIUtils.Erro("Não foi possível salvar a digitação: " + resposta.MensagemErro);
						}
					}
				}catch(Exception excecao){
					GUIUtils.Erro("Não foi possível salvar a digitação: " + excecao.Message);
				}finally{
					this.Enabled = true;
					GUIUtils.Foco( this.txtCodigo );
					}
			}
		}
		
		private void FormDigitacaoConferencia_Activated(object sender, System.EventArgs e)
		{
			// The header is rebuilt from the configuration on each activation, so it follows the
			// current conference.
			lbID.Text = "CONFERÊNCIA "+Configuracoes.ConfiguracaoConferencia.getInstance().getIdConferencia();
			GUIUtils.Foco(this.txtCodigo);
		}

		private void EncerrarContagem(object sender, System.EventArgs e)
		{
			bool terminou = false;
			if( GUIUtils.Pergunta("Deseja encerrar a contagem?") )
			{
				this.Enabled = false;
				Application.DoEvents();
				try{
					RespostaBasica resposta = ProtocoloHelper.encerrarConferencia(this.codigoConferencia,
					                                                              this.codigoConferente);
					Application.DoEvents();
					if(resposta.Sucesso)
					{
						terminou = true;
					}
					else
					{
						// A failure whose message is exactly "Parametros invalidos" is reported as
						// a version mismatch between the service and the collector. Any other
						// failure shows the server message.
						if ( !resposta.Sucesso && !string.IsNullOrEmpty(resposta.MensagemErro) && resposta.MensagemErro.Equals("Parametros invalidos"))
						{
							GUIUtils.Erro("Versão do serviço está incompatível com a versão atual do coletor: " + resposta.MensagemErro);
						}
						else
						{
							GUIUtils.Erro("Não foi possível encerrar a contagem: " + resposta.MensagemErro);
						}
					}
				}catch(Exception excecao){
					GUIUtils.Erro("Não foi possível encerrar a contagem: " + excecao.Message);
				}finally{
					this.Enabled = true;
					// The form closes only after the server has confirmed. On failure or
					// exception, it stays open and is re-enabled.
					if( terminou == true ){
						this.Close();
					}
				}
			}
		}

		private void AtivarDesativarContagemUnitaria(object sender, System.EventArgs e)
		{
			if(this.cbContagemUnitaria.Checked)
			{
				// Checking fixes the quantity at 1 and locks the box. Unchecking unlocks it and
				// clears every field, including the product code.
				this.txtQuantidade.Text = "1";
				this.txtQuantidade.Enabled= false;
			}
			else
			{
				this.txtQuantidade.Enabled = true;
				this.limparControles();
			}
			GUIUtils.Foco(this.txtCodigo);
		}
		
		/// <summary>
		/// Limpar os recursos que estão sendo usados.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit dispose, not on the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.btSalvarDigitacao = new System.Windows.Forms.Button();
			this.txtQuantidade = new System.Windows.Forms.TextBox();
			this.lbTipoQuantidade = new System.Windows.Forms.Label();
			this.txtCodigo = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btEncerrar = new System.Windows.Forms.Button();
			this.lbID = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtDescricao = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtUnidade = new System.Windows.Forms.TextBox();
			this.cbContagemUnitaria = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// btSalvarDigitacao
			// 
			this.btSalvarDigitacao.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btSalvarDigitacao.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btSalvarDigitacao.Location = new System.Drawing.Point(0, 420);
			this.btSalvarDigitacao.Name = "btSalvarDigitacao";
			this.btSalvarDigitacao.Size = new System.Drawing.Size(638, 35);
			this.btSalvarDigitacao.TabIndex = 22;
			this.btSalvarDigitacao.Text = "SALVAR";
			this.btSalvarDigitacao.Click += new System.EventHandler(this.Salvar);
			// 
			// txtQuantidade
			// 
			this.txtQuantidade.Location = new System.Drawing.Point(77, 78);
			this.txtQuantidade.MaxLength = 10;
			this.txtQuantidade.Name = "txtQuantidade";
			this.txtQuantidade.Size = new System.Drawing.Size(99, 23);
			this.txtQuantidade.TabIndex = 19;
			this.txtQuantidade.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidarQuantidadeEmbalagensEAvancarParaProximoControle);
			// 
			// lbTipoQuantidade
			// 
			this.lbTipoQuantidade.Location = new System.Drawing.Point(6, 82);
			this.lbTipoQuantidade.Name = "lbTipoQuantidade";
			this.lbTipoQuantidade.Size = new System.Drawing.Size(80, 16);
			this.lbTipoQuantidade.Text = "Quantidade:";
			// 
			// txtCodigo
			// 
			this.txtCodigo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCodigo.Location = new System.Drawing.Point(77, 28);
			this.txtCodigo.MaxLength = 100;
			this.txtCodigo.Name = "txtCodigo";
			this.txtCodigo.Size = new System.Drawing.Size(551, 23);
			this.txtCodigo.TabIndex = 18;
			this.txtCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidarCodigoEAvancarParaOProximoControle);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 14);
			this.label1.Text = "Produto:";
			// 
			// btEncerrar
			// 
			this.btEncerrar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btEncerrar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btEncerrar.Location = new System.Drawing.Point(0, 385);
			this.btEncerrar.Name = "btEncerrar";
			this.btEncerrar.Size = new System.Drawing.Size(638, 35);
			this.btEncerrar.TabIndex = 32;
			this.btEncerrar.Text = "ENCERRAR";
			this.btEncerrar.Click += new System.EventHandler(this.EncerrarContagem);
			// 
			// lbID
			// 
			this.lbID.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbID.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lbID.ForeColor = System.Drawing.Color.Blue;
			this.lbID.Location = new System.Drawing.Point(0, 0);
			this.lbID.Name = "lbID";
			this.lbID.Size = new System.Drawing.Size(638, 25);
			this.lbID.Text = "CF 01255699";
			this.lbID.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(75, 16);
			this.label3.Text = "Descrição:";
			// 
			// txtDescricao
			// 
			this.txtDescricao.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDescricao.Location = new System.Drawing.Point(77, 53);
			this.txtDescricao.Name = "txtDescricao";
			this.txtDescricao.ReadOnly = true;
			this.txtDescricao.Size = new System.Drawing.Size(551, 23);
			this.txtDescricao.TabIndex = 38;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 107);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(73, 14);
			this.label4.Text = "Unidade:";
			// 
			// txtUnidade
			// 
			this.txtUnidade.Location = new System.Drawing.Point(77, 103);
			this.txtUnidade.Name = "txtUnidade";
			this.txtUnidade.ReadOnly = true;
			this.txtUnidade.Size = new System.Drawing.Size(64, 23);
			this.txtUnidade.TabIndex = 41;
			// 
			// cbContagemUnitaria
			// 
			this.cbContagemUnitaria.Location = new System.Drawing.Point(5, 132);
			this.cbContagemUnitaria.Name = "cbContagemUnitaria";
			this.cbContagemUnitaria.Size = new System.Drawing.Size(153, 16);
			this.cbContagemUnitaria.TabIndex = 60;
			this.cbContagemUnitaria.Text = "Contagem unitária?";
			this.cbContagemUnitaria.CheckStateChanged += new System.EventHandler(this.AtivarDesativarContagemUnitaria);
			// 
			// FormDigitacaoConferencia
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.cbContagemUnitaria);
			this.Controls.Add(this.txtUnidade);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtDescricao);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lbID);
			this.Controls.Add(this.btEncerrar);
			this.Controls.Add(this.btSalvarDigitacao);
			this.Controls.Add(this.txtQuantidade);
			this.Controls.Add(this.lbTipoQuantidade);
			this.Controls.Add(this.txtCodigo);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDigitacaoConferencia";
			this.Text = "Digitação Conferência";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.FormDigitacaoConferencia_Activated);
			this.ResumeLayout(false);
		}
	}
}
