/*
 * Lets an operator pick a store, look up a product's prices and register a reprint of its label.
 * The constructor reads the operator code, then configurar loads the store list and the price
 * names and count, and only then is the first focus chosen. Querying and reprinting both check
 * store and product first. Each server call disables the form, and a finally block enables it
 * again. Any change to the store text, and any key typed in the product box, clears the
 * description and hides the prices until the next query.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Configuracoes;
using Utils;
using Protocolo;

namespace Formularios
{
    public partial class FormConferenciaPreco : Form
    {
        /// <summary>
        /// Names returned by the price settings request; each is put in front of the matching
        /// formatted price in lbPreco1 to lbPreco3.
        /// </summary>
        private string NomePreco1;
        private string NomePreco2;
        private string NomePreco3;
        /// <summary>
        /// Operator code read from DadosSistema at construction and sent when listing stores.
        /// </summary>
        private string codigoOperador;

        public FormConferenciaPreco()
        {
            InitializeComponent();            
            codigoOperador = DadosSistema.getInstance().getCodigoOperador();
            // Must run before focoInicial, because configurar disables cbLoja when there is
            // exactly one store.
            configurar();
            focoInicial();
        }

        private void focoInicial()
        {
            // With a single store already selected and locked, focus skips straight to the product
            // code.
            if (cbLoja.Enabled)
            {
                GUIUtils.Foco(cbLoja);
            }
            else
            {
                GUIUtils.Foco(txtCodigo);
            }
        }

        /// <summary>
        /// Fills the store list and sets up the price panels. A request that throws is reported as
        /// a store listing failure, a refused price settings request with its message, and the
        /// form is always enabled again.
        /// </summary>
        private void configurar()
        {
            pnPreco.Visible = false;
            limparControles();

            cbLoja.Items.Clear();

            try
            {
                this.Enabled = false;
                // Lets the disabled state paint before the blocking server call.
                Application.DoEvents();

                RespostaListagemLojas resposta = ProtocoloHelper.listarLojas(this.codigoOperador);

                if (resposta.Sucesso)
                {
                    foreach (string dado in resposta.Lojas)
                    {
                        cbLoja.Items.Add(dado);
                    }

                    // With one store, that store is selected and the combo locked, so the operator
                    // never has to choose it.
                    if (cbLoja.Items.Count == 1)
                    {
                        cbLoja.SelectedIndex = 0;
                        cbLoja.Enabled = false;
                    }
                }

                RespostaConfiguracoesPreco respostaPreco = ProtocoloHelper.configuracoesDoPreco();

                if (respostaPreco.Sucesso)
                {
                    NomePreco1 = respostaPreco.NomePreco1;
                    NomePreco2 = respostaPreco.NomePreco2;
                    NomePreco3 = respostaPreco.NomePreco3;
                    pnPreco1.Visible = true;
                    // Panels follow the price count: a count of 2 shows panels 1 and 2, 3 shows
                    // all three, and 1 or any other value shows only panel 1.
                    pnPreco2.Visible = respostaPreco.NumeroDePrecos >= 2;
                    pnPreco3.Visible = respostaPreco.NumeroDePrecos == 3;
                    // The prices stay hidden until a query succeeds.
                    pnPreco.Visible = false;
                }
                else
                {
                    GUIUtils.Erro(respostaPreco.MensagemErro);
                }
            }
            catch (Exception ex)
            {
                GUIUtils.Erro("Falha ao listar as lojas: " + ex.Message);
            }
            finally
            {
                this.Enabled = true;
                Application.DoEvents();
            }
        }

        private void cbLoja_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves on to the product box, but only once a store is selected.
            if (e.KeyChar == '\r')
            {
                if (validarLoja())
                {
                    GUIUtils.Foco(txtCodigo);
                }
            }
        }

        /// <summary>
        /// Returns the first six characters of the selected entry as the store code, or "" when
        /// nothing is selected. For example, "000123 - Centro" gives "000123".
        /// </summary>
        private string getCodigoLoja()
        {
            if (cbLoja.SelectedIndex >= 0)
            {
                // Substring throws if the entry is shorter than six characters.
                return cbLoja.Text.Substring(0, 6);
            }

            return "";
        }

        private bool validarLoja()
        {
            if (string.IsNullOrEmpty(getCodigoLoja()))
            {
                GUIUtils.Erro("Loja não definida");
                GUIUtils.Foco(cbLoja);
                return false;
            }

            return true;
        }

        private bool validarProduto()
        {
            if (string.IsNullOrEmpty(txtCodigo.Text))
            {
                GUIUtils.Erro("Produto inválido");
                GUIUtils.Foco(txtCodigo);
                return false;
            }

            return true;
        }

        private void btConsultar_Click(object sender, EventArgs e)
        {
            // The && means the product is checked only when a store is set.
            if (validarLoja() && validarProduto())
            {
                realizarConsulta();
            }
        }

        /// <summary>
        /// Called from every key press in the product box and every change of store text, so
        /// results never stay on screen for input that no longer matches them.
        /// </summary>
        private void limparControles()
        {
            this.txtDescricao.Text = "";
            this.lbPreco1.Text = "";
            this.lbPreco2.Text = "";
            this.lbPreco3.Text = "";
            this.pnPreco.Visible = false;
        }

        /// <summary>
        /// Sends store and product code to the server, then fills the description and the three
        /// price labels. Each price is red when its offer flag is set.
        /// </summary>
        private void realizarConsulta()
        {
            pnPreco.Visible = false;
            lbPreco1.Text = "";
            lbPreco2.Text = "";
            lbPreco3.Text = "";
            
            try
            {
                txtDescricao.Text = "";

                this.Enabled = false;
                Application.DoEvents();

                RespostaConsultaPrecoProduto r = ProtocoloHelper.consultarProdutoConferenciaPreco(getCodigoLoja(), txtCodigo.Text);

                if (r.Sucesso)
                {
                    this.txtDescricao.Text = r.Descricao;

                    try
                    {
                        // C2 gives two decimals with the culture's currency symbol: 10.5 is shown
                        // as 10,50 under pt-BR.
                        lbPreco1.Text = NomePreco1 + " " + r.Preco1.ToString("C2", CultureInfo.GetCultureInfo("pt-BR"));
                        lbPreco2.Text = NomePreco2 + " " + r.Preco2.ToString("C2", CultureInfo.GetCultureInfo("pt-BR"));
                        lbPreco3.Text = NomePreco3 + " " + r.Preco3.ToString("C2", CultureInfo.GetCultureInfo("pt-BR"));
                    }
                    catch (PlatformNotSupportedException)
                    {
                        lbPreco1.Text = NomePreco1 + " " + r.Preco1.ToString("C2", CultureInfo.GetCultureInfo("en-US"));
                        lbPreco2.Text = NomePreco2 + " " + r.Preco2.ToString("C2", CultureInfo.GetCultureInfo("en-US"));
                        lbPreco3.Text = NomePreco3 + " " + r.Preco3.ToString("C2", CultureInfo.GetCultureInfo("en-US"));
                    }

                    // Each color is set in both branches, because a label would otherwise keep the
                    // red from an earlier product that was on offer.
                    if (r.Oferta1)
                    {
                        lbPreco1.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lbPreco1.ForeColor = System.Drawing.Color.Black;
                    }

                    if (r.Oferta2)
                    {
                        lbPreco2.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lbPreco2.ForeColor = System.Drawing.Color.Black;
                    }

                    if (r.Oferta3)
                    {
                        lbPreco3.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lbPreco3.ForeColor = System.Drawing.Color.Black;
                    }

                    // Shown only after a successful query; on an error or exception the panel
                    // stays hidden from the reset at the top.
                    pnPreco.Visible = true;
                }
                else
                {
                    GUIUtils.Erro(r.MensagemErro);
                }
            }
            catch (Exception ex)
            {
                GUIUtils.Erro("Falha ao consultar o produto: " + ex.Message);
            }
            finally
            {
                this.Enabled = true;
                // Focus goes back to the product box whatever the outcome, ready for the next
                // code.
                GUIUtils.Foco(txtCodigo);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Sends store and product code to register a label reprint. On success it clears the
        /// product code and all results for the next item.
        /// </summary>
        private void registrarReimpressaoEtiqueta()
        {
            try
            {
                this.Enabled = false;
                Application.DoEvents();

                RespostaBasica r = ProtocoloHelper.registarReimpressaoEtiqueta(getCodigoLoja(), txtCodigo.Text);

                if (r.Sucesso)
                {
                    this.txtCodigo.Text = "";
                    limparControles();
                }
                else
                {
                    GUIUtils.Erro(r.MensagemErro);
                }
            }
            catch (Exception ex)
            {
                GUIUtils.Erro("Falha ao registrar a reimpressão de etiqueta do produto: " + ex.Message);
            }
            finally
            {
                this.Enabled = true;
                GUIUtils.Foco(txtCodigo);
                Application.DoEvents();
            }
        }

        private void ValidarConsultarProduto(object sender, KeyPressEventArgs e)
        {
            // Runs on every key, including Enter, so any earlier results are hidden before a new
            // query starts.
            limparControles();

            if (e.KeyChar == '\r')
            {
                if (validarLoja() && validarProduto())
                {
                    realizarConsulta();
                }
            }
        }

        private void cbLoja_TextChanged(object sender, EventArgs e)
        {
            limparControles();
        }

        private void btRegerar_Click(object sender, EventArgs e)
        {
            if (validarLoja() & validarProduto())
            {
                registrarReimpressaoEtiqueta();
            }
        }
    }
}
