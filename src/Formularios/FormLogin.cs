/*
 * Collects the operator code and password, checks that neither is empty and sends them to the
 * server through ProtocoloHelper.Login. On success it stores the operator's code and name in
 * DadosSistema and closes with DialogResult.OK, which the static Login method turns into true;
 * closing it any other way yields false. Enter in the operator box moves to the password. Enter in
 * the password box, or the ACESSAR button, attempts the login.
 */
using System;
using System.Windows.Forms;
using Utils;
using System.Reflection;
using Protocolo;
using Configuracoes;

namespace Formularios
{
    /// <summary>
    /// Tela de login do operador
    /// </summary>
    public class FormLogin : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtOperador;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.Button btLogin;
        private System.Windows.Forms.Button btLimpar;
        private System.Windows.Forms.StatusBar sbConfiguracoes;

        /// <summary>
        /// Onde começa tudo...
        /// </summary>
        public FormLogin()
        {
            // Controls exist only after this call. After it, exibirVersao appends to the title set
            // here and exibirConfiguracoes replaces the status bar's design-time text.
            InitializeComponent();

            //Limpa os controles
            limpar();

            //Seta a versão do sistema
            exibirVersao();

            exibirConfiguracoes();

            //seta o foco padrão do formuário
            focoInicial();
        }

        private void exibirVersao()
        {
            //Pegando a versão do sistema
            System.Version version = Assembly.GetExecutingAssembly().GetName().Version;

            //Pegar apenas os dois primeiros números da versão do sistema
            string strVersion = version.ToString(2);
            this.Text = this.Text + " - v" + strVersion;
        }

        private void exibirConfiguracoes()
        {
            // Shows the server and port from ConfiguracaoGeral as "servidor:porta".
            sbConfiguracoes.Text = Configuracoes.ConfiguracaoGeral.getInstance().getServidor() + ":" + Configuracoes.ConfiguracaoGeral.getInstance().getPorta();
        }

        /// <summary>
        /// Coloca o foco na tela em um controle específico
        /// </summary>
        private void focoInicial()
        {
                GUIUtils.Foco(txtOperador);
        }

        /// <summary>
        /// Limpa os campos da tela
        /// </summary>
        private void limpar()
        {
            txtOperador.Text = "";
            txtSenha.Text = "";
        }

        /// <summary>
        /// Botão Limpar
        /// </summary>
        private void limparControles(object sender, EventArgs e)
        {
            limpar();
        }

        /// <summary>
        /// Método estátido, realiza o login
        /// </summary>
        public static bool Login()
        {
           
            // A new form is built on each call, so the fields always start empty.
            FormLogin frmLogin = new FormLogin();
            DialogResult dialogResult = GUIUtils.ExibirDialogo(frmLogin);

            // Only login() sets OK, and only after the server accepted the credentials; closing
            // the window any other way returns false.
            return (dialogResult == DialogResult.OK);
        }

        /// <summary>
        /// Valida o código do operador
        /// </summary>
        /// <returns></returns>
        public bool validarOperador()
        {
            if (string.IsNullOrEmpty(txtOperador.Text))
            {
                Utils.GUIUtils.Erro("Informe o operador");
                GUIUtils.Foco(txtOperador);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Valida a senha digitada
        /// </summary>
        /// <returns></returns>
        public bool validarSenha()
        {
            if (string.IsNullOrEmpty(txtSenha.Text))
            {
                Utils.GUIUtils.Erro("Informe a senha");
                GUIUtils.Foco(txtSenha);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Realiza o login do operador no servidor
        /// </summary>
        private void login()
        {

            // Both fields are checked before any server call. The operator is checked first, so an
            // empty operator is reported before an empty password.
            if (validarOperador() && validarSenha())
            {
                try
                {
                    //Monta a requisição e a envia
                    RespostaLogin resposta = ProtocoloHelper.Login(txtOperador.Text, txtSenha.Text);

                    if (resposta.Sucesso)
                    {

                        //Atribui o código e o nome do operador
                        DadosSistema.getInstance().setCodigoOperador(resposta.Codigo);
                        DadosSistema.getInstance().setNomeOperador(resposta.Descricao);

                        // The code and name stored above are read later by other forms;
                        // FormConsultaEnderecamento, for example, reads the operator code. Setting
                        // DialogResult before Close is what makes Login return true.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        Utils.GUIUtils.Erro(resposta.MensagemErro);
                        // A rejected login sends the operator back to the first field and keeps
                        // the password as typed.
                        GUIUtils.Foco(txtOperador);
                    }
                }
                catch (Exception ex)
                {
                    // Connection and reply-parsing exceptions land here; the form stays open so
                    // the operator can try again.
                    Utils.GUIUtils.Erro("Falha no login: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Botão OK
        /// </summary>
        private void EfetuarLogin(object sender, EventArgs e)
        {
            login();
        }


        private void ValidarOperadorEAvancar(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Focus moves to the password only when an operator was typed; otherwise
                // validarOperador has already shown its message and moved focus back.
                if (validarOperador())
                {
                    GUIUtils.Foco(txtSenha);
                }
            }
        }

        private void ValidarSenhaEEfetuarOLogin(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Checks the password first, so an empty password is reported even when the
                // operator is also empty. login() then repeats both checks, which pass silently at
                // that point.
                if (validarSenha() && validarOperador())
                {
                    login();
                }
            }
        }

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

        private void InitializeComponent()
        {
            this.txtOperador = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.btLogin = new System.Windows.Forms.Button();
            this.btLimpar = new System.Windows.Forms.Button();
            this.sbConfiguracoes = new System.Windows.Forms.StatusBar();
            this.SuspendLayout();
            // 
            // txtOperador
            // 
            this.txtOperador.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtOperador.Location = new System.Drawing.Point(0, 20);
            this.txtOperador.MaxLength = 6;
            this.txtOperador.Name = "txtOperador";
            this.txtOperador.Size = new System.Drawing.Size(638, 23);
            this.txtOperador.TabIndex = 20;
            this.txtOperador.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidarOperadorEAvancar);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(638, 20);
            this.label2.Text = "Operador";
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(638, 20);
            this.label1.Text = "Senha";
            // 
            // txtSenha
            // 
            this.txtSenha.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSenha.Location = new System.Drawing.Point(0, 63);
            this.txtSenha.MaxLength = 50;
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new System.Drawing.Size(638, 23);
            this.txtSenha.TabIndex = 24;
            this.txtSenha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidarSenhaEEfetuarOLogin);
            // 
            // btLogin
            // 
            this.btLogin.Dock = System.Windows.Forms.DockStyle.Top;
            this.btLogin.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btLogin.Location = new System.Drawing.Point(0, 86);
            this.btLogin.Name = "btLogin";
            this.btLogin.Size = new System.Drawing.Size(638, 35);
            this.btLogin.TabIndex = 25;
            this.btLogin.Text = "ACESSAR";
            this.btLogin.Click += new System.EventHandler(this.EfetuarLogin);
            // 
            // btLimpar
            // 
            this.btLimpar.Dock = System.Windows.Forms.DockStyle.Top;
            this.btLimpar.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btLimpar.Location = new System.Drawing.Point(0, 121);
            this.btLimpar.Name = "btLimpar";
            this.btLimpar.Size = new System.Drawing.Size(638, 35);
            this.btLimpar.TabIndex = 26;
            this.btLimpar.Text = "LIMPAR";
            this.btLimpar.Click += new System.EventHandler(this.limparControles);
            // 
            // sbConfiguracoes
            // 
            this.sbConfiguracoes.Location = new System.Drawing.Point(0, 431);
            this.sbConfiguracoes.Name = "sbConfiguracoes";
            this.sbConfiguracoes.Size = new System.Drawing.Size(638, 24);
            this.sbConfiguracoes.Text = "IP: 172.16.13.53:1234";
            // 
            // FormLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.sbConfiguracoes);
            this.Controls.Add(this.btLimpar);
            this.Controls.Add(this.btLogin);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtOperador);
            this.Controls.Add(this.label2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogin";
            this.Text = "WELNEVIK Sistemas - Login";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
