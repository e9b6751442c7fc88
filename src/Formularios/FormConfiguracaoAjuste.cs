/*
 * Lets the operator pick a store, a location in that store and an adjustment type, then opens a
 * multi-entry screen whose entries are sent to the server as adjustments. The constructor fills
 * the store and type lists from the server. Selecting a store, either by hand or automatically
 * when the server returns exactly one, raises SelectedValueChanged, and carregarLocais then fills
 * the location list. The getCodigo methods cut each code from the start of its combo's text.
 * avancar validates all three codes before showing the entry screen, and SalvarAjuste and
 * ValidarProduto read the codes again on every callback from that modal screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tipos;
using Utils;
using Protocolo;
using Configuracoes;

namespace Formularios
{
	/// <summary>
	/// Descrição resumida de FormConfiguracaoAjuste.
	/// </summary>
	public class FormConfiguracaoAjuste : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btAvancar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbLoja;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbLocal;
		private System.Windows.Forms.ComboBox cbTipo;
		private System.Windows.Forms.Label label3;
        /// <summary>
        /// Operator code read once in the constructor and used only for listing stores;
        /// SalvarAjuste reads it again from DadosSistema.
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
		/// <summary>
		/// Método necessário para suporte ao Designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.btAvancar = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.cbLoja = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbLocal = new System.Windows.Forms.ComboBox();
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
			this.cbLoja.Location = new System.Drawing.Point(45, 8);
			this.cbLoja.Name = "cbLoja";
			this.cbLoja.Size = new System.Drawing.Size(579, 23);
			this.cbLoja.TabIndex = 15;
			this.cbLoja.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbLoja_KeyPress);
			this.cbLoja.SelectedValueChanged += new System.EventHandler(this.carregarLocais);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 16);
			this.label2.Text = "Local:";
			// 
			// cbLocal
			// 
			this.cbLocal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbLocal.Location = new System.Drawing.Point(45, 35);
			this.cbLocal.Name = "cbLocal";
			this.cbLocal.Size = new System.Drawing.Size(579, 23);
			this.cbLocal.TabIndex = 18;
			this.cbLocal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbLocal_KeyPress);
			// 
			// cbTipo
			// 
			this.cbTipo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbTipo.Location = new System.Drawing.Point(45, 61);
			this.cbTipo.Name = "cbTipo";
			this.cbTipo.Size = new System.Drawing.Size(579, 23);
			this.cbTipo.TabIndex = 20;
			this.cbTipo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbTipo_KeyPress);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 65);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 16);
			this.label3.Text = "Tipo:";
			// 
			// FormConfiguracaoAjuste
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.cbTipo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbLocal);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbLoja);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btAvancar);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfiguracaoAjuste";
			this.Text = "Configuração de Ajuste/Quebra";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion

		public FormConfiguracaoAjuste()
		{
			InitializeComponent();
            // The operator code must be read before listar, because the store listing is filtered
            // by it.
            codigoOperador = DadosSistema.getInstance().getCodigoOperador();
            listar();
            focoInicial();
		}

        /// <summary>
        /// Focuses the first combo still enabled; a combo is disabled after it was auto-filled with
        /// its only entry.
        /// </summary>
        private void focoInicial()
        {
            if (cbLoja.Enabled)
            {
                GUIUtils.Foco(cbLoja);
            }
            else if (cbLocal.Enabled)
            {
                GUIUtils.Foco(cbLocal);
            }
            else
            {
                GUIUtils.Foco(cbTipo);
            }
        }

		/// <summary>
		/// The store code is the first six characters of the selected item's text, so an item
		/// starting "000123" yields "000123"; with no selection it returns an empty string, which
		/// validarLoja treats as missing.
		/// </summary>
		private string getCodigoLoja()
		{
			if( cbLoja.SelectedIndex >= 0 )
			{
				return cbLoja.Text.Substring( 0, 6 );
			}
			return "";
		}

        /// <summary>
        /// Same scheme as getCodigoLoja, but the location code is the first three characters.
        /// </summary>
        private string getCodigoLocal()
		{
			if( cbLocal.SelectedIndex >= 0 )
			{
				return cbLocal.Text.Substring( 0, 3 );
			}
			return "";
		}

        /// <summary>
        /// The type code is the first two characters of the selected item.
        /// </summary>
        private string getCodigoTipo()
        {
            if (cbTipo.SelectedIndex >= 0)
            {
                return cbTipo.Text.Substring(0,2);
            }           
            return "";
        }
		        
		/// <summary>
		/// Clears all three combos and reloads stores and types; locations are filled only through
		/// carregarLocais once a store is selected.
		/// </summary>
		private void listar()
		{
			cbLoja.Items.Clear();
            cbLocal.Items.Clear();
            cbTipo.Items.Clear();
			try
			{
                // Pumps pending UI messages so the form repaints before the blocking server calls.
                Application.DoEvents();

                RespostaListagemLojas resultado = ProtocoloHelper.listarLojas(this.codigoOperador);
                if (resultado.Sucesso)
                {
                    foreach( string c in resultado.Lojas )
                    {
                         cbLoja.Items.Add( c );
                    }

                    // A single store is selected and locked. Setting SelectedIndex raises
                    // SelectedValueChanged, so carregarLocais runs here and loads that store's
                    // locations.
                    if (cbLoja.Items.Count == 1)
                    {
                        cbLoja.SelectedIndex = 0;
                        cbLoja.Enabled = false;
                    }
               
                }

                // Types are listed even when the store listing failed; a failed listing leaves its
                // combo empty without showing a message.
                RespostaListagemTipoAjusteQuebra respostaTipos = ProtocoloHelper.listarTiposAjusteQuebra();
                if (respostaTipos.Sucesso)
                {
                    foreach (string tipo in respostaTipos.Tipos)
                    {
                         cbTipo.Items.Add(tipo);
                    }
                }
			}
			catch(Exception ex)
			{
				GUIUtils.Erro( "Falha ao listar: " + ex.Message );
			}
            finally
            {
                // Runs whether the listing succeeded or threw, so the form is left enabled either
                // way.
                this.Enabled = true;
                Application.DoEvents();
            }
		}

		private void btVoltar_Click(object sender, System.EventArgs e)
		{
			fechar();
		}

		private bool validarLoja()
		{
			if ( string.IsNullOrEmpty(getCodigoLoja()) )
			{
				GUIUtils.Mensagem("Loja não definida");
				GUIUtils.Foco(cbLoja);
				return false;
			}
			return true;
		}

        private bool validarLocal()
        {
            if (string.IsNullOrEmpty(getCodigoLocal()))
            {
                GUIUtils.Mensagem("Local não definido");
                GUIUtils.Foco(cbLocal);
                return false;
            }
            return true;
        }

        private bool validarTipo()
        {
            if (String.IsNullOrEmpty(getCodigoTipo()))
            {
                GUIUtils.Mensagem("Tipo não definido");
                GUIUtils.Foco(cbTipo);
                return false;
            }
            return true;
        }
              
		private void avancar()
		{
            // Uses non-short-circuit & so all three validators run; each failing one shows its own
            // message and takes focus, and the last failure keeps it.
            if (validarLoja() & validarLocal() & validarTipo())
            {
                FormDigitacaoMultipla tela = new FormDigitacaoMultipla();
                // The entry screen calls SalvarAjuste to send entries and ValidarProduto to look
                // up each typed product code.
                tela.setEventoSalvarContagem(new EventoSalvarDigitacao(SalvarAjuste));
                tela.setEventoValidarProduto(new EventoValidarProduto(ValidarProduto));
                tela.setTitulo("Ajuste");
                tela.setSalvarACadaDigitacao(true);
                tela.setExibirNaoDigitados(false);
                // ExibirDialogo blocks until the entry screen closes and then disposes it; focus
                // is reset afterwards.
                GUIUtils.ExibirDialogo(tela);
                focoInicial();
            }
		}

		private void aoClicarEmAvancar(object sender, System.EventArgs e)
		{
			avancar();
		}

		private void fechar()
		{
			Close();
		}

		/// <summary>
		/// Handler for the store combo's selection change. It rebuilds the location list for the
		/// newly selected store.
		/// </summary>
		private void carregarLocais(object sender, System.EventArgs e)
		{
			try
			{
				cbLocal.Items.Clear();
				// Re-enables the combo, because a previous store with a single location may have
				// locked it.
				cbLocal.Enabled = true;
                Application.DoEvents();

                RespostaListagemLocais resultado = ProtocoloHelper.listarLocais(this.getCodigoLoja());
                if (resultado.Sucesso)
                {
                    foreach (string tipo in resultado.Locais)
                    {
                        cbLocal.Items.Add(tipo);
                    }

                    // As with stores, a single location is selected and locked, so focusInicial
                    // and cbLoja_KeyPress skip past it.
                    if (cbLocal.Items.Count == 1)
                    {
                        cbLocal.SelectedIndex = 0;
                        cbLocal.Enabled = false;
                    }
               
                }
			}
			catch(Exception ex)
			{
				GUIUtils.Erro( "Falha ao listar os locais: " + ex.Message );
			}
            finally
            {
                Application.DoEvents();
            }
		}

		/// <summary>
		/// Sends one server adjustment per entry, using the current store, location and type codes.
		/// It stops at the first failure and returns false, and entries sent before that failure
		/// are not undone.
		/// </summary>
		public bool SalvarAjuste( Digitacoes digitacoes )
		{
            foreach (Digitacao digitacao in digitacoes)
            {

                RespostaBasica resposta = ProtocoloHelper.Ajuste(this.getCodigoLoja(), this.getCodigoLocal(), this.getCodigoTipo(), DadosSistema.getInstance().getCodigoOperador(), digitacao.getCodigo(), digitacao.getQuantidade());
                if (!resposta.Sucesso)
                {
                    GUIUtils.Erro("Não foi possível realizar o ajuste. " + resposta.MensagemErro);
                    return false;
                }
            }
		    return true;
		}

        private string getTipoUnidade()
        {
            return "V";
        }

		/// <summary>
		/// Looks the product up in the selected store. On success it fills codigo, descricao,
		/// unidade and balanca from the response. On failure or exception it places the reason in
		/// mensagem and returns false, so errors reach the caller as a result rather than as an
		/// exception.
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
			// Enter only moves on when a store is selected; the focus skips the location combo
			// when it is locked.
			if ( e.KeyChar == (char)Keys.Enter && validarLoja() )
            {
                if (cbLocal.Enabled)
                {           
                        GUIUtils.Foco(cbLocal);                    
                }
                else
                {
                    GUIUtils.Foco(cbTipo);                   
                }
            }           
		}

        private void cbLocal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter && validarLocal())
            {
              
                GUIUtils.Foco(cbTipo);                
            }
        }

        private void btAvancar_Click(object sender, EventArgs e)
        {
            avancar();
        }

        private void cbTipo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter on the type combo submits the whole form; avancar validates all three fields
            // itself.
            if (e.KeyChar == (char)Keys.Enter)
            {
                avancar();
            }
        }
        
	}
}
