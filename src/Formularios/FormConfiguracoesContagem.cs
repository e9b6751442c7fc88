/*
 * Collects a batch number and a count number before inventory entry starts. The batch is parsed as
 * an integer and checked with the server against the inventory code held in ConfiguracaoContagem.
 * Only after that check does iniciarContagem store the batch and count number in the same
 * singleton and show FormDigitacaoInventario as a dialog. When multiple counting is off, the count
 * combo stays locked on the first count.
 */
namespace Formularios
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Utils;
	using Protocolo;
	using Configuracoes;

	public class FormConfiguracoesContagem : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtLote;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbContagem;
		private System.Windows.Forms.Button btContar;

		public FormConfiguracoesContagem()
		{
			this.InitializeComponent();
			inicializarControles();
		}

		private void inicializarControles()
		{
			// Preselecting index 0 keeps the count at 1 when the combo is disabled next, since the
			// operator then cannot change it.
			cbContagem.SelectedIndex = 0;

			if (ConfiguracaoContagem.getInstance().getContagemMultipla() == false)
			{
				cbContagem.Enabled = false;
			}

			GUIUtils.Foco(txtLote);
		}

		private bool validarContagemSelecionada()
		{
			if (ConfiguracaoContagem.getInstance().getContagemMultipla() == true && cbContagem.SelectedIndex == -1)
			{
				GUIUtils.Erro("Selecione a contagem");
				GUIUtils.Foco(txtLote);

				return false;
			}

			return true;
		}

		private bool validarLoteSelecionado()
		{
			if (this.txtLote.Text.Equals(""))
			{
				GUIUtils.Erro("Informe o lote");
				GUIUtils.Foco(this.txtLote);

				return false;
			}

			return true;
		}

		/// <summary>
		/// Parsing comes first, so a non-numeric text gives "Lote inválido" without a server call.
		/// The form is disabled and repainted while the request runs, and the finally block
		/// re-enables it on every exit path.
		/// </summary>
		private bool consultarLote()
		{
			int lote = 0;

			try
			{
				lote = Convert.ToInt32(this.txtLote.Text);
			}
			catch
			{
				GUIUtils.Erro("Lote inválido");
				return false;
			}

			this.Enabled = false;
			System.Windows.Forms.Application.DoEvents();

			RespostaConsultaLote resposta;

			try
			{
				// The batch is sent in its parsed form, so "007" goes out as "7".
				resposta = ProtocoloHelper.consultarLote(ConfiguracaoContagem.getInstance().getCodigoInventario(), lote.ToString());
				if (resposta.Sucesso)
				{
					return true;
				}
				else
				{
					GUIUtils.Erro(resposta.MensagemErro);

					return false;
				}
			}
			catch (Exception e)
			{

				GUIUtils.Erro("Falha ao validar o lote: " + e.Message);

				return false;
			}
			finally
			{
				this.Enabled = true;
				System.Windows.Forms.Application.DoEvents();
			}
		}

		private bool validarDados()
		{
			// The && skips the count check when the batch is empty.
			return (validarLoteSelecionado() && validarContagemSelecionada());
		}

		private void iniciarContagem()
		{
			if (validarDados())
			{
				int lote = Convert.ToInt32(this.txtLote.Text);

				ConfiguracaoContagem.getInstance().setCodigoLote(lote.ToString());
				// The combo index plus one is the count number: "2ª Contagem" at index 1 is stored
				// as 2.
				ConfiguracaoContagem.getInstance().setNumeroContagem(cbContagem.SelectedIndex + 1);

				FormDigitacaoInventario formDigitacao = new FormDigitacaoInventario();
				GUIUtils.ExibirDialogo(formDigitacao);
			}
		}

		private void validarLote(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				if (validarLoteSelecionado())
				{
					if (consultarLote())
					{
						// With the combo locked there is nothing else to choose, so Enter starts
						// the count directly.
						if(this.cbContagem.Enabled)
						{
							GUIUtils.Foco(this.cbContagem);
						}
						else
						{
							iniciarContagem();
						}
					}
					else
					{
						GUIUtils.Foco(this.txtLote);
					}
				}
			}
		}

		private void validarContagem(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				if (validarContagemSelecionada())
				{
					GUIUtils.Foco(this.btContar);
				}
			}
		}

		private void btContar_Click(object sender, System.EventArgs e)
		{
			// The batch is consulted again even if Enter already did so. With an empty text the
			// parse fails first, so the message shown is "Lote inválido".
			if (consultarLote())
			{
				iniciarContagem();
			}
			else
			{
				GUIUtils.Foco(this.txtLote);
			}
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtLote = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbContagem = new System.Windows.Forms.ComboBox();
			this.btContar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(13, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 21);
			this.label1.Text = "Nº Lote:";
			// 
			// txtLote
			// 
			this.txtLote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtLote.Location = new System.Drawing.Point(80, 10);
			this.txtLote.MaxLength = 3;
			this.txtLote.Name = "txtLote";
			this.txtLote.Size = new System.Drawing.Size(544, 23);
			this.txtLote.TabIndex = 10;
			this.txtLote.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.validarLote);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(14, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(87, 21);
			this.label2.Text = "Nº Digitação:";
			// 
			// cbContagem
			// 
			this.cbContagem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cbContagem.Items.Add("1ª Contagem");
			this.cbContagem.Items.Add("2ª Contagem");
			this.cbContagem.Items.Add("3ª Contagem");
			this.cbContagem.Location = new System.Drawing.Point(99, 38);
			this.cbContagem.Name = "cbContagem";
			this.cbContagem.Size = new System.Drawing.Size(525, 23);
			this.cbContagem.TabIndex = 15;
			this.cbContagem.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.validarContagem);
			// 
			// btContar
			// 
			this.btContar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btContar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btContar.Location = new System.Drawing.Point(0, 420);
			this.btContar.Name = "btContar";
			this.btContar.Size = new System.Drawing.Size(638, 35);
			this.btContar.TabIndex = 24;
			this.btContar.Text = "INICIAR CONTAGEM";
			this.btContar.Click += new System.EventHandler(this.btContar_Click);
			// 
			// FormConfiguracoesContagem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.txtLote);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbContagem);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btContar);
			this.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfiguracoesContagem";
			this.Text = "Configuração Lote";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
