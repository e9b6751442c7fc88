/*
 * Main menu of the collector app. On load it makes sure a server is configured and, if not, opens
 * the configuration dialog. It then hands the server and port to ProtocoloHelper, calls ECO and
 * asks for a login; a good login puts the operator in the status bar, and a refused one queues an
 * exit. Connection failures fall back to the configuration dialog. Each menu button opens a modal
 * dialog through GUIUtils.ExibirDialogo, with access checks only for stock adjustment and
 * configuration.
 */
using System;
using System.Windows.Forms;
using Configuracoes;
using Utils;
using Protocolo;
using Coletor;
namespace Formularios
{
    public partial class FormPrincipal : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the designer controls, then replaces the fixed version texts with the assembly's
        /// version.
        /// </summary>
        public FormPrincipal()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because it writes to lbVersao, which
            // InitializeComponent creates; called earlier, it would throw a null reference.
            exibirVersao();
        }

        private void exibirVersao()
        {
            System.Version versaoAtualAplicacao = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string versaoParcial = versaoAtualAplicacao.ToString(2);
            this.lbVersao.Text = "Versão " + versaoParcial;
            this.Text = "WELNEVIK Coletor v" + versaoParcial;
        }

        /// <summary>
        /// Returns true once the server and port from ConfiguracaoGeral are handed to
        /// ProtocoloHelper, and false after showing the exception message. The whole form is
        /// disabled meanwhile, and the finally block re-enables it on both paths.
        /// </summary>
        private bool AtualizarConfiguracoes()
        {
            habilitarDesabilitarTela(false);
            try
            {                
                // Lets pending messages, such as the repaint of the disabled form, run before the
                // ProtocoloHelper call.
                System.Windows.Forms.Application.DoEvents();
                ProtocoloHelper.definirConfiguracao(new Configuracao(ConfiguracaoGeral.getInstance().getServidor(), ConfiguracaoGeral.getInstance().getPorta()));
                return true;
            }
            catch (Exception exe)
            {
                GUIUtils.Mensagem("Falha na conexão com o servidor" + exe.Message);
                return false;
            }
            finally
            {
                habilitarDesabilitarTela(true);
            }
        }

        /// <summary>
        /// Unlike the startup configurar(), this ignores the dialog result, so closing it never
        /// ends the app.
        /// </summary>
        private void exibirDialogoConfiguracaoDoServidor()
        {
            GUIUtils.ExibirDialogo(new FormConfiguracao());
        }

        /// <summary>
        /// Click handler of the configuration button; the dialog opens only when
        /// GUIUtils.AcessoConfiguracao grants access. A failed access request is shown, as at
        /// startup.
        /// </summary>
        private void configurar(object sender, EventArgs e)
        {
            try
            {
                if (GUIUtils.AcessoConfiguracao())
                {
                    this.exibirDialogoConfiguracaoDoServidor();
                }
                else
                {
                    GUIUtils.Erro("Acesso negado");
                }
            }
            catch (Exception exe)
            {
                GUIUtils.Erro(exe.Message);
            }
        }

        private void consultarProduto(object sender, EventArgs e)
        {
            GUIUtils.ExibirDialogo(new FormConsultaProduto());
        }

        /// <summary>
        /// The form gets key presses before the focused button or tab because the designer sets
        /// KeyPreview to true, so Escape closes the main form from any tab.
        /// </summary>
        private void aoPressionarTeclaEsc(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.fechar();
            }
        }

        private void habilitarDesabilitarTela(bool valor)
        {
            this.Enabled = valor;
        }

        private void fechar()
        {
            this.Close();
        }

        /// <summary>
        /// The access check runs on every click. Any exception from the check or from the dialog is
        /// shown as an error rather than escaping the click handler.
        /// </summary>
        private void btAjuste_Click(object sender, EventArgs e)
        {
            try
            {
                if (GUIUtils.AcessoAjuste())
                {
                    GUIUtils.ExibirDialogo(new FormConfiguracaoAjuste());
                }
                else
                {
                    GUIUtils.Erro("Usuário sem acesso a rotina");
                }
            }
            catch (Exception exe)
            {
                GUIUtils.Erro(exe.Message);
            }
        }

        /// <summary>
        /// Startup path for configuring the server. The app exits only when the dialog returns
        /// something other than OK, and then false is returned; on OK it returns true and startup
        /// continues. The exit is queued to run once the message loop starts, since an exit made
        /// while the main form is loading disposes it before it is shown.
        /// </summary>
        private bool configurar()
        {
            if (GUIUtils.ExibirDialogo(new FormConfiguracao()) != System.Windows.Forms.DialogResult.OK)
            {
                GUIUtils.Mensagem("Configurações definidas com sucesso. O aplicativo será finalizado." +
                    "Após a finalização reinicie para que as configurações sejam aplicadas");
                this.BeginInvoke(new MethodInvoker(Application.Exit));
                return false;
            }
            return true;
        }


        /// <summary>
        /// Startup order: configure the server if none is stored, set up the connection, call ECO,
        /// then log in. Each step runs only if the one before it succeeded.
        /// </summary>
        private void FormPrincipal_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ConfiguracaoGeral.getInstance().getServidor()))
            {
                // Once the application is ending, startup goes no further.
                if (!configurar())
                {
                    return;
                }
            }
            try
            {
                if (this.AtualizarConfiguracoes())
                {
                    // Runs only after the configuration is set. If it throws, the catch below
                    // shows the message and reopens the configuration dialog.
                    ProtocoloHelper.ECO();
                    if (FormLogin.Login())
                    {
                        // The status bar shows the operator code, a hyphen and the operator name.
                        this.statusBar.Text = Configuracoes.DadosSistema.getInstance().getCodigoOperador() + '-' + Configuracoes.DadosSistema.getInstance().getNomeOperador();
                    }
                    else
                    {
                        // Queued like the exit in configurar, for the same reason.
                        this.BeginInvoke(new MethodInvoker(Application.Exit));
                    }
                }
                else
                {
                    // The return value is ignored here; the app exits only if this dialog is not
                    // closed with OK.
                    this.configurar();
                }

            }
            catch (Exception exe)
            {
                GUIUtils.Erro(exe.Message);
                // Any failure in connection, ECO or login also sends the user back to server
                // configuration.
                this.configurar();
            }
        }

        /// <summary>
        /// This handler and the ones below open their dialog without any access check, unlike
        /// btAjuste_Click and configurar.
        /// </summary>
        private void btRequisicaoConsumo_Click(object sender, EventArgs e)
        {            
            GUIUtils.ExibirDialogo(new FormConfiguracaoRequisicaoConsumo());
        }

        private void btTransferenciaLocais_Click(object sender, EventArgs e)
        {
            GUIUtils.ExibirDialogo(new FormConfiguracaoTransferenciaLocal());
        }

        private void btConferenciaPreco_Click(object sender, EventArgs e)
        {
            GUIUtils.ExibirDialogo(new FormConferenciaPreco());
        }

        private void btConferenciaEntrada_Click(object sender, EventArgs e)
        {                       
            GUIUtils.ExibirDialogo(new FormConfiguracoesConferencia());
        }

        private void btInventario_Click(object sender, EventArgs e)
        {            
            GUIUtils.ExibirDialogo(new FormAcoesInventario());
        }

        private void btConferenciaSaida_Click(object sender, EventArgs e)
        {            
            GUIUtils.ExibirDialogo(new FormConfiguracoesConferenciaSaida());
        }

        private void consultarEstoque(object sender, EventArgs e)
        {
            GUIUtils.ExibirDialogo(new FormConsultaEstoque());
        }

        private void ConsultarEnderecamento(object sender, EventArgs e)
        {
            GUIUtils.ExibirDialogo(new FormConsultaEnderecamento());
        }

        private void btRequisicaoAbastecimento_Click(object sender, EventArgs e)
        {
            GUIUtils.ExibirDialogo(new FormConfiguracoesRequisicaoAbastecimento());
        }

    }
}
