/*
 * Lets the operator pick a store and then collect typed products into a supply requisition for it.
 * The constructor reads the operator code and fills the store combo from the server; when exactly
 * one store comes back, it selects that store and disables the combo. Advancing validates the
 * store and opens FormDigitacaoMultipla with two callbacks: ValidarProduto looks up each typed
 * product for that store, and SalvarDigitacaoDaRequisicaoDeAbastecimentos confirms and sends the
 * items to close the requisition. Every server call uses the first six characters of the selected
 * combo text as the store code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tipos;
using Configuracoes;
using Protocolo;
using Utils;


namespace Coletor
{
	public class FormConfiguracoesRequisicaoAbastecimento : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		
		private String codigoOperador;
		private Button btAvancar;
		private ComboBox cbLoja;
		private Label label1;
		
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
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.btAvancar = new System.Windows.Forms.Button();
			this.cbLoja = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btAvancar
			// 
			this.btAvancar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btAvancar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btAvancar.Location = new System.Drawing.Point(0, 417);
			this.btAvancar.Name = "btAvancar";
			this.btAvancar.Size = new System.Drawing.Size(638, 38);
			this.btAvancar.TabIndex = 40;
			this.btAvancar.Text = "AVANÇAR";
			this.btAvancar.Click += new System.EventHandler(this.btAvancar_Click);
			this.btAvancar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btAvancar_KeyPress);
			// 
			// cbLoja
			// 
			this.cbLoja.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.cbLoja.Location = new System.Drawing.Point(50, 2);
			this.cbLoja.Name = "cbLoja";
			this.cbLoja.Size = new System.Drawing.Size(579, 23);
			this.cbLoja.TabIndex = 39;
			this.cbLoja.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbLoja_KeyPress);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 16);
			this.label1.Text = "Loja:";
			// 
			// FormConfiguracoesRequisicaoAbastecimento
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.btAvancar);
			this.Controls.Add(this.cbLoja);
			this.Controls.Add(this.label1);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfiguracoesRequisicaoAbastecimento";
			this.Text = "Configuração de Requisição Abastecimento";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion
		
		public FormConfiguracoesRequisicaoAbastecimento()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			codigoOperador = DadosSistema.getInstance().getCodigoOperador();
						
			listar();			
			
			focoInicial();		
		}
		
		private void focoInicial() 
		{
			if (cbLoja.Enabled)
				GUIUtils.Foco(cbLoja);
		}
		
		private String getCodigoLoja() 
		{		
			// No selection yields the empty string, which validarLoja rejects.
			if(cbLoja.SelectedIndex >= 0)
			{	
				return cbLoja.Text.Substring(0, 6);
			}
			return "";
		}
		
		private void listar()
		{
			cbLoja.Items.Clear();
			try
			{
				Application.DoEvents();
				
				RespostaListagemLojas resposta = ProtocoloHelper.listarLojas(codigoOperador);
				
				// A failed response leaves the combo empty without any message; only exceptions
				// are shown.
				if(resposta.Sucesso)
				{
					foreach (String loja in resposta.Lojas)
					{
						cbLoja.Items.Add(loja);
					}
					
					if(cbLoja.Items.Count == 1)
					{
						cbLoja.SelectedIndex = 0;
						cbLoja.Enabled = false;
					}
				}
			}
			catch(Exception e)
			{
				GUIUtils.Erro("Falha ao listar lojas: " + e.Message);
			}
		}
		

		private bool validarLoja()
		{
			if(string.IsNullOrEmpty(getCodigoLoja()))
			{
				GUIUtils.Erro("Loja não definida");
				GUIUtils.Foco(cbLoja);
				return false;
			}
	
			return true;
		}
		
		private void avancar()
		{
			if(validarLoja())
			{
				// Stays disabled while the dialog is up; the finally re-enables it even when
				// creating or showing the dialog throws.
				btAvancar.Enabled = false;
				try
				{				
					Formularios.FormDigitacaoMultipla digitacaoMultipla = new Formularios.FormDigitacaoMultipla();
					digitacaoMultipla.setEventoSalvarContagem(new EventoSalvarDigitacao(this.SalvarDigitacaoDaRequisicaoDeAbastecimentos));
					digitacaoMultipla.setEventoValidarProduto(new EventoValidarProduto(this.ValidarProduto));
					digitacaoMultipla.setTitulo("Requisição Abast.");
					digitacaoMultipla.setExibirNaoDigitados(false);
					digitacaoMultipla.setExibirUnidade(false);
					digitacaoMultipla.setExibirContagemUnitaria(false);
					digitacaoMultipla.setSalvarACadaDigitacao(false);
					digitacaoMultipla.setEditarProdutoNaGrid(true, true);				
					digitacaoMultipla.setConsiderarQuantidadeJaDigitada(true);
					digitacaoMultipla.setConsiderarQuantidadeBalanca(false);
					GUIUtils.ExibirDialogo(digitacaoMultipla);
					
					focoInicial();						
				}
				finally
				{
					btAvancar.Enabled = true;
				}
			}
		}
		
		private String getTipoUnidade()
		{
			// Fixed unit type sent with every product lookup.
			return "C";
		}

		/// <summary>
		/// On success copies the server's product data into the ref outputs and returns true. On a
		/// server failure or exception only mensagem is set and false is returned, leaving the
		/// other outputs untouched.
		/// </summary>
		private bool ValidarProduto(String codigoProduto, ref String codigo, ref String descricao, 
										  ref string unidade, ref double quantidade, ref bool balanca, ref String mensagem)
		{
			try
			{
				RespostaConsultaProduto resposta = ProtocoloHelper.consultarProdutos(codigoProduto, getCodigoLoja() , getTipoUnidade());
			
				if(resposta.Sucesso)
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
			catch(Exception e)
			{
				mensagem = e.Message;
				return false;
			}
		}
		
		/// <summary>
		/// Declining the question sends nothing and returns false; otherwise the server's success
		/// flag is returned after its reply or error is shown.
		/// </summary>
		public bool SalvarDigitacaoDaRequisicaoDeAbastecimentos(Digitacoes digitacoes)
		{
			if(GUIUtils.Pergunta("Deseja encerrar requisição?"))
			{
				RespostaRequisicaoAbastecimento resposta = ProtocoloHelper.encerrarRequsicaoDeAbastecimento(getCodigoLoja(), 
				                                                                                             DadosSistema.getInstance().getCodigoOperador(), 
				                                                                                             digitacoes);
				if(resposta.Sucesso)
					GUIUtils.Mensagem(resposta.MensagemResposta);
				else					
					GUIUtils.Erro(resposta.MensagemErro);	
					
				return resposta.Sucesso;
			}
			
			return false;
		}

		private void cbLoja_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{	
			// Enter here only moves focus to the button after a valid store; it never advances.
			if(e.KeyChar == '\r')
			{			
				if(validarLoja() && btAvancar.Enabled)							
					GUIUtils.Foco(btAvancar);					
			}
		}
		
		private void btAvancar_Click(object sender, System.EventArgs e)
		{
			avancar();			
		}
		
		private void btAvancar_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{			
				// Enter advances only with a valid store and an enabled button; avancar then
				// validates again.
				if(validarLoja() && btAvancar.Enabled)							
					avancar();											
			}
		}
	}
}
