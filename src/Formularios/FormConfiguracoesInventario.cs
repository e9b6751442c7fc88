/*
 * Lets the operator pick an inventory from a list fetched from the server and save counting
 * settings into the ConfiguracaoContagem singleton. The constructor fills the list first and then
 * restores the last saved multiply flag and count number. Choosing an inventory fetches its lot,
 * multiple-count and store settings from the server into the disabled check boxes and the
 * codigoLoja field. The save button writes every setting back and closes the form, but only when
 * an inventory is selected.
 */
using System;
using System.Windows.Forms;
using Protocolo;
using Configuracoes;
using Utils;

namespace Formularios
{
	public class FormConfiguracoesInventario:Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btAvancar;
		private System.Windows.Forms.CheckBox cbSolicitaLotes;
		private System.Windows.Forms.CheckBox cbContagemMultipla;
		private System.Windows.Forms.CheckBox cbMultiplica;
		private System.Windows.Forms.ComboBox cbInventarios;
		private System.Windows.Forms.ComboBox cbContagens;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Store code from the last successful inventory lookup. It is reset to empty when a lookup
		/// fails or throws, stays null if no lookup ran, and is saved as it is.
		/// </summary>
		private string codigoLoja;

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
			this.label1 = new System.Windows.Forms.Label();
			this.btAvancar = new System.Windows.Forms.Button();
			this.cbSolicitaLotes = new System.Windows.Forms.CheckBox();
			this.cbContagemMultipla = new System.Windows.Forms.CheckBox();
			this.cbMultiplica = new System.Windows.Forms.CheckBox();
			this.cbInventarios = new System.Windows.Forms.ComboBox();
			this.cbContagens = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 14);
			this.label1.Text = "Inventário:";
			// 
			// btAvancar
			// 
			this.btAvancar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btAvancar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btAvancar.Location = new System.Drawing.Point(0, 420);
			this.btAvancar.Name = "btAvancar";
			this.btAvancar.Size = new System.Drawing.Size(638, 35);
			this.btAvancar.TabIndex = 5;
			this.btAvancar.Text = "SALVAR CONFIGURAÇÕES";
			this.btAvancar.Click += new System.EventHandler(this.SalvarConfiguracoes);
			// 
			// cbSolicitaLotes
			// 
			this.cbSolicitaLotes.Enabled = false;
			this.cbSolicitaLotes.Location = new System.Drawing.Point(9, 59);
			this.cbSolicitaLotes.Name = "cbSolicitaLotes";
			this.cbSolicitaLotes.Size = new System.Drawing.Size(107, 20);
			this.cbSolicitaLotes.TabIndex = 2;
			this.cbSolicitaLotes.Text = "Solicita lotes";
			// 
			// cbContagemMultipla
			// 
			this.cbContagemMultipla.Enabled = false;
			this.cbContagemMultipla.Location = new System.Drawing.Point(9, 80);
			this.cbContagemMultipla.Name = "cbContagemMultipla";
			this.cbContagemMultipla.Size = new System.Drawing.Size(146, 20);
			this.cbContagemMultipla.TabIndex = 3;
			this.cbContagemMultipla.Text = "Contagem múltipla";
			// 
			// cbMultiplica
			// 
			this.cbMultiplica.Location = new System.Drawing.Point(9, 104);
			this.cbMultiplica.Name = "cbMultiplica";
			this.cbMultiplica.Size = new System.Drawing.Size(157, 20);
			this.cbMultiplica.TabIndex = 4;
			this.cbMultiplica.Text = "Multiplica contagem";
			this.cbMultiplica.KeyDown += new System.Windows.Forms.KeyEventHandler(this.selecionarBotaoSalvar);
			// 
			// cbInventarios
			// 
			this.cbInventarios.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbInventarios.Location = new System.Drawing.Point(12, 27);
			this.cbInventarios.Name = "cbInventarios";
			this.cbInventarios.Size = new System.Drawing.Size(609, 23);
			this.cbInventarios.TabIndex = 0;
			this.cbInventarios.SelectedValueChanged += new System.EventHandler(this.AtualizarDadosDoInventarioSelecionado);
			// 
			// cbContagens
			// 
			this.cbContagens.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbContagens.Items.Add("1ª contagem");
			this.cbContagens.Items.Add("2ª contagem");
			this.cbContagens.Items.Add("3ª contagem");
			this.cbContagens.Location = new System.Drawing.Point(12, 145);
			this.cbContagens.Name = "cbContagens";
			this.cbContagens.Size = new System.Drawing.Size(609, 23);
			this.cbContagens.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(11, 127);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 17);
			this.label2.Text = "Contagem:";
			// 
			// FormConfiguracoesInventario
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbContagens);
			this.Controls.Add(this.cbInventarios);
			this.Controls.Add(this.cbMultiplica);
			this.Controls.Add(this.cbContagemMultipla);
			this.Controls.Add(this.cbSolicitaLotes);
			this.Controls.Add(this.btAvancar);
			this.Controls.Add(this.label1);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfiguracoesInventario";
			this.Text = "Selecionar Inventário";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}

		public FormConfiguracoesInventario()
		{
			InitializeComponent();
			listarInventarios();
			// Runs after listarInventarios, so when exactly one inventory is listed, the stored
			// count number replaces the index 0 that coletarDadosInventario set.
			exibirUltimaConfiguracao();
		}
		
		private void exibirUltimaConfiguracao()
		{
			cbMultiplica.Checked = ConfiguracaoContagem.getInstance().getMultiplicaQuantidade();
			this.cbContagens.SelectedIndex = 0;
			// Stored count numbers 2 and 3 select the second and third entries, and anything else,
			// including 0 or values above 3, falls back to the first. salvar stores index + 1, so
			// a saved 3 comes back here as index 2.
			int contagem = ConfiguracaoContagem.getInstance().getNumeroContagem();
			switch(contagem)
			{
				case 2:
					this.cbContagens.SelectedIndex = 1;
					break;
				case 3:
					this.cbContagens.SelectedIndex = 2;
					break;
				default:
					this.cbContagens.SelectedIndex = 0;
					break;
			}
		}

		private string getCodigoInventario()
		{
			// Text is returned only while an item is selected, so text typed without a selection
			// counts as no inventory and yields the empty string.
			if(this.cbInventarios.SelectedIndex >= 0)
			{
				return this.cbInventarios.Text;
			}
			return "";
		}
		
		private bool validarInventarioSelecionado()
		{
			if(this.getCodigoInventario().Equals(""))
			{
				GUIUtils.Mensagem("Informe o inventário");
				GUIUtils.Foco(this.cbInventarios);
				return false;
			}
			return true;
		}

		private void listarInventarios(){
			this.cbInventarios.Items.Clear();
			try{
				// Lets the form repaint before the server call blocks the UI thread.
				Application.DoEvents();
				RespostaListagemInventarios resposta = ProtocoloHelper.listarInventarios();
				if(resposta.Sucesso)
				{
					foreach(string inventario in resposta.Inventarios)
					{
						this.cbInventarios.Items.Add(inventario);
					}
					// With exactly one inventory, it is selected and its settings are fetched
					// right away, so the operator need not choose.
					if(this.cbInventarios.Items.Count == 1)
					{
						this.cbInventarios.SelectedIndex = 0;
						this.coletarDadosInventario();
					}
				}
			}catch(Exception excecao)
			 {
				GUIUtils.Erro("Falha ao listar: "+excecao.Message);
			}finally{
				Application.DoEvents();
			}
		}
		
		private void coletarDadosInventario()
		{
			if(this.validarInventarioSelecionado() == true)
			{
				try{
					Application.DoEvents();
					RespostaConfiguracaoInventario	resposta = ProtocoloHelper.configuracoesInventario(this.getCodigoInventario());
					if(resposta.Sucesso)
					{
						this.cbSolicitaLotes.Checked = resposta.SolicitaLotes;
						this.cbContagemMultipla.Checked= resposta.MultiplasContagens;
						this.codigoLoja = resposta.CodigoLoja;
						// The count selector is usable only for inventories with multiple counts,
						// and each lookup resets it to the first count.
						this.cbContagens.Enabled = resposta.MultiplasContagens;
						this.cbContagens.SelectedIndex = 0;
						GUIUtils.Foco(this.cbMultiplica);
					}
					else
					{
						this.cbSolicitaLotes.Checked = false;
						this.cbContagemMultipla.Checked = false;
						this.codigoLoja = "";
						GUIUtils.Erro("Falha ao solicitar dados do inventário:"+resposta.MensagemErro);
					}
				}catch(Exception excecao){
					this.cbSolicitaLotes.Checked = false;
					this.cbContagemMultipla.Checked= false;
					this.codigoLoja = "";
					GUIUtils.Erro("Falha ao solicitar dados do inventário:"+excecao.Message);
				}
			}
		}
		
		private void salvar() {
			if(this.validarInventarioSelecionado() == true)
			{
				ConfiguracaoContagem.getInstance().setCodigoInventario(this.getCodigoInventario());
				ConfiguracaoContagem.getInstance().setSolicitaLote(this.cbSolicitaLotes.Checked);
				ConfiguracaoContagem.getInstance().setContagemMultipla(this.cbContagemMultipla.Checked);
				ConfiguracaoContagem.getInstance().setMultiplicaQuantidade(this.cbMultiplica.Checked);
				ConfiguracaoContagem.getInstance().setCodigoLoja(this.codigoLoja);
				// Turns the selector index 0 to 2 into the count number 1 to 3.
				ConfiguracaoContagem.getInstance().setNumeroContagem( this.cbContagens.SelectedIndex + 1);
				this.Close();
			}
		}

		private void ValidarEExibirDadosDoInventario(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				this.coletarDadosInventario();
			}
		}
		
		private void SalvarConfiguracoes(object sender, System.EventArgs e)
		{
			this.salvar();
		}

		private void selecionarBotaoSalvar(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				GUIUtils.Foco(this.btAvancar);
			}
		}

		private void AtualizarDadosDoInventarioSelecionado(object sender, System.EventArgs e)
		{
			if(! this.getCodigoInventario().Equals(""))
			{
				this.coletarDadosInventario();
			}
		}
	}
}
