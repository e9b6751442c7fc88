/*
 * A Windows Forms screen for keying inventory counts. A product code typed in is looked up on the
 * server. The package and items-per-package quantities are validated and multiplied, and the total
 * is sent as either a simple count or a lot/count-number entry. Each accepted entry is appended to
 * an in-memory table shown on the second tab. Most settings are copied once in the constructor,
 * and they decide which server call is used, the window title, whether the items field is editable
 * and whether the close-lot button appears. Enter-key handlers chain code, packages, items and
 * save. Every server call disables the form and pumps messages with Application.DoEvents, then
 * re-enables it in a finally block.
 */
using Protocolo;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Configuracoes;
using Tipos;
using Utils;

namespace Formularios
{
    public class FormDigitacaoInventario : System.Windows.Forms.Form
    {
        #region [ Propriedades de ConfigInventario ]
        /// <summary>
        /// Count settings copied in the constructor. solicitaLote and contagemMultipla together
        /// pick the server call in processarContagem and the title in inicializarControles. lote
        /// and contagem are sent with every non-simple count.
        /// </summary>
        private string codigoOperador;
        private string codigoLoja;
        private string codigoInventario;
        private string lote;
        private int contagem;
        private bool solicitaLote;
        private bool contagemMultipla;
        private bool multiplicaQuantidade;
        #endregion

        #region [ Componentes ]

        private IContainer components;

        private TabControl tcDigitacao;
        private TabPage tbDigitacao;
        private TabPage tpHistorico;
        private Button btFecharLote;
        private Button btConsultarProduto;
        private Button btSalvarDigitacao;
        private CheckBox cbContagemUnitaria;
        private TextBox txtDescricao;
        private Label label4;
        private TextBox txtQuantidadeItens;
        private Label label3;
        private TextBox txtQuantidade;
        private Label label2;
        private TextBox txtCodigo;
        private Label label1;
        private TabPage tsNaoDigitados;
        private DataGrid dgDigitacoes;
        private DataTable Digitacao;
        private DataColumn ColunaDigitacaoCodigo;
        private DataColumn ColunaDigitacaoDescricao;
        private DataColumn ColunaDigitacaoQuantidade;
        private DataTable NaoDigitados;
        private DataColumn ColunaNaoDigitadosCodigo;
        private DataColumn ColunaNaoDigitadosDescricao;
        private DataGrid dgNaoDigitados;
        private DataGridTableStyle dgtsNaoDigitados;
        private DataGridTextBoxColumn scCodigoNaoDigitado;
        private DataGridTextBoxColumn scDescricaoNaoDigitado;
        private Button btConsultar;
        private DataGridTableStyle dgtsDigitados;
        private DataGridTextBoxColumn scCodigoDigitados;
        private DataGridTextBoxColumn scDescricaoDigitados;
        private DataGridTextBoxColumn scQuantidadeDigitados;
        #endregion

        /// <summary>
        /// InitializeComponent must run first: it creates the DataTables cleared below and the
        /// controls that inicializarControles configures.
        /// </summary>
        public FormDigitacaoInventario()
        {
            InitializeComponent();
            // Moves the tab control to the front of the tab order, replacing the designer's value
            // of 33.
            tcDigitacao.TabIndex = 0;
            codigoInventario = ConfiguracaoContagem.getInstance().getCodigoInventario();
            solicitaLote = ConfiguracaoContagem.getInstance().getSolicitaLote();
            contagemMultipla = ConfiguracaoContagem.getInstance().getContagemMultipla();
            multiplicaQuantidade = ConfiguracaoContagem.getInstance().getMultiplicaQuantidade();

            // Multiple counting without lot prompts always uses lot "001". Every other combination
            // takes the configured lot code, even when lots are not used.
            if (!solicitaLote && contagemMultipla)
            {
                lote = "001";
            }
            else
            {
                lote = ConfiguracaoContagem.getInstance().getCodigoLote();
            }
            contagem = ConfiguracaoContagem.getInstance().getNumeroContagem();
            codigoOperador = DadosSistema.getInstance().getCodigoOperador();            
            codigoLoja = ConfiguracaoContagem.getInstance().getCodigoLoja();

            Digitacao.Clear();
            NaoDigitados.Clear();
            inicializarControles();
        }

        /// <summary>
        /// A simple count, with no lot or count number, is sent only when both lot prompts and
        /// multiple counting are off. Lots alone, multiple alone, or both all go through
        /// contagemMultipla with the current lot and count number.
        /// </summary>
        private IResposta processarContagem(string codigoProduto, double quantidade)
        {
            IResposta resp;
            if (!solicitaLote && !contagemMultipla)
            {
                resp = ProtocoloHelper.contagemSimples(codigoInventario, codigoProduto, quantidade, codigoOperador);
            }
            else
            {
                resp = ProtocoloHelper.contagemMultipla(codigoInventario, contagem, lote, codigoProduto, quantidade, codigoOperador);
            }
            return resp;
        }

        /// <summary>
        /// Lot plus multiple shows the lot and the count ordinal. Multiple only shows the ordinal,
        /// and lot only shows the lot. With neither, the designer title "Contagem" stays. Focus
        /// returns to the code field even if setup throws.
        /// </summary>
        private void inicializarControles()
        {
            try
            {
                if (solicitaLote && contagemMultipla)
                {
                    this.Text = string.Format("Contagem >> [L: {0} / D: {1}ª]", lote, contagem);
                }
                else if (!solicitaLote && contagemMultipla)
                {
                    this.Text = string.Format("{0}ª Contagem", contagem);
                }
                else if (solicitaLote)
                {
                    this.Text = string.Format("Contagem >> [LOTE {0}]", lote);
                }
                // The items-per-package field is editable only when quantity multiplication is on.
                // The close-lot button shows only when lots are prompted.
                this.txtQuantidadeItens.Enabled = multiplicaQuantidade;
                this.btFecharLote.Visible = solicitaLote;
                limparControles();
            }
            finally
            {
                GUIUtils.Foco(txtCodigo);
            }
        }

        private bool validarProduto()
        {
            if (string.IsNullOrEmpty(this.txtCodigo.Text))
            {
                Utils.GUIUtils.Erro("Produto inválido");
                Utils.GUIUtils.Foco(this.txtCodigo);
                return false;
            }
            return true;
        }       
        private bool validarQuantidade(TextBox controle)
        {
            if (string.IsNullOrEmpty(controle.Text))
            {
                Utils.GUIUtils.Erro("Informe a quantidade");
                Utils.GUIUtils.Foco(controle);
                return false;
            }
            try
            {
                Double quantidade = Convert.ToDouble(controle.Text);
                if (quantidade > 999999)
                {
                    Utils.GUIUtils.Erro("Quantidade inválida");
                    Utils.GUIUtils.Foco(controle);
                    return false;
                }
            }
            catch
            {
                Utils.GUIUtils.Erro("Quantidade inválida");
                Utils.GUIUtils.Foco(controle);
                return false;
            }
            return true;
        }        

        private String getTipoUnidade()
        {
            return "V"; //em inventário sempre consultar valor
        }

        /// <summary>
        /// Looks up the typed code for this store and fills the description. A scale item with a
        /// positive weight puts the weight into the packages field with 1 item and is saved at
        /// once. On success that save clears the code field, which the caller checks. Returns false
        /// on lookup failure or exception, leaving the user on the code field.
        /// </summary>
        private bool CarregarDadosDoProduto()
        {            
            Application.DoEvents();
            try
            { 
                RespostaConsultaProduto resp = ProtocoloHelper.consultarProdutos(this.txtCodigo.Text, codigoLoja, getTipoUnidade());                
                Application.DoEvents();
                if (resp.Sucesso)
                {
                    this.txtDescricao.Text = resp.Descricao;
                    if (resp.Balanca && resp.Quantidade > 0)
                    {
                        this.txtQuantidade.Text = resp.Quantidade.ToString();
                        this.txtQuantidadeItens.Text = "1";
                        salvarDigitacao();
                    }
                    return true;
                }
                else
                {
                    this.txtDescricao.Text = "";
                    Utils.GUIUtils.Foco(this.txtCodigo);
                    Utils.GUIUtils.Erro("Produto inválido: " + resp.MensagemErro);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Utils.GUIUtils.Erro("Não foi possível salvar a digitação: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Other keys pass through unchanged. After a successful lookup, focus moves to the
        /// packages field. If a scale save has already emptied the code, focus goes back to the
        /// code field for the next product instead.
        /// </summary>
        private void ValidarCodigoEAvancarParaOProximoControle(Object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            if (validarProduto())
            {
                if (CarregarDadosDoProduto())
                {   
                    // In unit counting the quantities are locked at 1 and 1, so a valid product
                    // code is saved at once without visiting the quantity fields, unless a scale
                    // label has already been saved and the code cleared.
                    if (this.cbContagemUnitaria.Checked && !string.IsNullOrEmpty(this.txtCodigo.Text))
                    {
                        salvarDigitacao();
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(this.txtCodigo.Text))
                        {
                            Utils.GUIUtils.Foco(this.txtCodigo);
                        }
                        else
                        {
                            Utils.GUIUtils.Foco(this.txtQuantidade);
                        }
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Short-circuits at the first failing field, so only one error shows and focus lands on
        /// that field.
        /// </summary>
        private bool validarDados()
        {
            return validarProduto() && validarQuantidade(this.txtQuantidade) && validarQuantidade(this.txtQuantidadeItens);
        }

        /// <summary>
        /// The items field goes back to "1" in both modes, so when it is disabled a save still
        /// multiplies by 1.
        /// </summary>
        private void limparControles()
        {
            this.txtCodigo.Text = "";
            this.txtDescricao.Text = "";
            this.txtQuantidadeItens.Text = "1";
            // In unit counting the package field gets back its locked "1" between saves, even
            // after a scale label has set its weight there.
            if (!this.cbContagemUnitaria.Checked)
            {
                this.txtQuantidade.Text = "";
            }
            else
            {
                this.txtQuantidade.Text = "1";
            }
        }

        private double quantidadeTotal()
        {
            return Convert.ToDouble(this.txtQuantidade.Text) * Convert.ToDouble(this.txtQuantidadeItens.Text);
        }
        /// <summary>
        /// Does nothing when validation fails; validarDados has already shown the error.
        /// </summary>
        private void salvarDigitacao()
        {            
            if (validarDados())
            {
                // Disabling the form blocks input while the server call runs, and DoEvents lets it
                // repaint first.
                this.Enabled = false;
                Application.DoEvents();
                try
                {
                    IResposta resp = processarContagem(this.txtCodigo.Text, quantidadeTotal() );
                    Application.DoEvents();
                    if (resp.Sucesso)
                    {
                        // The history row must be written before limparControles, because it reads
                        // the code, description and quantities from the text boxes. The total is
                        // recomputed from the same unchanged fields.
                        salvarHistorico(this.txtCodigo.Text, this.txtDescricao.Text, quantidadeTotal());
                        limparControles();
                    }
                    else
                    {
                        GUIUtils.Erro("Não foi possível salvar a digitação: " + resp.MensagemErro);
                    }
                }
                catch (Exception ex)
                {
                    GUIUtils.Erro("Não foi possível salvar a digitação: " + ex.Message);
                }
                finally
                {
                    this.Enabled = true;                    
                    Utils.GUIUtils.Foco(txtCodigo);                    
                }
            }
        }

        /// <summary>
        /// Enter saves. Digits, backspace and '.' are accepted, and any other key is swallowed by
        /// setting Handled.
        /// </summary>
        private void PermitirDigitacaoDeNumeros(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                salvarDigitacao();
                return;
            }
            if (char.IsDigit(e.KeyChar) || (e.KeyChar == (char)Keys.Back) || e.KeyChar == '.')
            {
                return;
            }
            e.Handled = true;
        }

        private void Salvar(object sender, EventArgs e)
        {
            salvarDigitacao();
        }

        /// <summary>
        /// On Enter with a valid package count, focus moves to the items field when it is editable.
        /// Otherwise the entry is saved with the items value already there, which limparControles
        /// keeps at "1".
        /// </summary>
        private void ValidarQuantidadeEmbalagensEAvancarParaProximoControle(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;

            if (validarQuantidade(this.txtQuantidade))
            {
                if (this.txtQuantidadeItens.Enabled)
                {
                    Utils.GUIUtils.Foco(this.txtQuantidadeItens);
                }
                else
                {
                    this.salvarDigitacao();
                }
            }
            return;
        }

        /// <summary>
        /// salvarDigitacao validates all three fields again, so a code cleared in the meantime is
        /// still caught.
        /// </summary>
        private void ValidarQuantidadeESalvar(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '\r') && validarQuantidade(this.txtQuantidadeItens))
            {
                this.salvarDigitacao();
            }
        }

        /// <summary>
        /// Opens the product lookup as a dialog and puts focus back on the code field once it
        /// returns.
        /// </summary>
        private void btConsultarProduto_Click(object sender, EventArgs e)
        {
            GUIUtils.ExibirDialogo(new FormConsultaProduto());
            Utils.GUIUtils.Foco(this.txtCodigo);
        }

        /// <summary>
        /// Reads the checkbox's current Checked state. Checking locks both quantities at "1".
        /// Unchecking restores editing, re-reading the multiplication setting, and clears every
        /// field including the code.
        /// </summary>
        private void AtivarDesativarContagemUnitaria(object sender, System.EventArgs e)
        {
            if (this.cbContagemUnitaria.Checked)
            {
                this.txtQuantidade.Text = "1";
                this.txtQuantidadeItens.Text = "1";
                this.txtQuantidade.Enabled = false;
                this.txtQuantidadeItens.Enabled = false;
            }
            else
            {
                this.txtQuantidadeItens.Enabled = ConfiguracaoContagem.getInstance().getMultiplicaQuantidade();
                this.txtQuantidade.Enabled = true;
                limparControles();
            }
            Utils.GUIUtils.Foco(this.txtCodigo);
        }

        /// <summary>
        /// Asks the server to close the current lot of the configured inventory. Returns false and
        /// shows the server message or exception when that fails, so the caller keeps the form
        /// open.
        /// </summary>
        private bool fecharLote()
        {
            this.Enabled = false;
            Application.DoEvents();
            try
            {
                RespostaBasica resp = ProtocoloHelper.FecharContagemLote(ConfiguracaoContagem.getInstance().getCodigoInventario(), lote);
                if (!resp.Sucesso)
                {
                    Utils.GUIUtils.Erro(resp.MensagemErro);
                }
                return resp.Sucesso;
            }
            catch (Exception ex)
            {
                Utils.GUIUtils.Erro("Falha ao encerrar lote:" + ex.Message);
                return false;
            }
            finally
            {
                this.Enabled = true;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Asks for confirmation first. The form closes only when the server accepted the close.
        /// </summary>
        private void btFecharLote_Click(object sender, EventArgs e)
        {
            if (Utils.GUIUtils.Pergunta("Deseja fechar a contagem do lote " + lote + "?"))
            {
                if(fecharLote())
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Adds the entry to the Digitacao table bound to the Digitações grid. The constructor
        /// starts this table empty, so it holds only this form's saves. The column keys must match
        /// the names set in InitializeComponent.
        /// </summary>
        private void salvarHistorico(string codigo, string descricao, double quantidade)
        {
            DataRow novaDigitacao = Digitacao.NewRow();
            novaDigitacao["Codigo"] = codigo;
            novaDigitacao["Descricao"] = descricao;
            novaDigitacao["Quantidade"] = quantidade;
            Digitacao.Rows.Add(novaDigitacao);
        }

        /// <summary>
        /// Clears the list before the call, so a failure leaves it empty rather than stale. Each
        /// product in a successful response becomes one row.
        /// </summary>
        private void ConsultaNaoContados(object sender, EventArgs e)
        {
            NaoDigitados.Clear();
            this.Enabled = false;
            Application.DoEvents();
            try
            {
                RespostaProdutosNaoContadosInventario respNaoDigitados = ProtocoloHelper.listarProdutosNaoContatos(ConfiguracaoContagem.getInstance().getCodigoInventario());
                if (respNaoDigitados.Sucesso)
                {
                    foreach (ProdutoNaoContado produto in respNaoDigitados.Produtos)
                    {
                        DataRow produtoNaoDigitado = NaoDigitados.NewRow();
                        produtoNaoDigitado["Codigo"] = produto.getCodigo();
                        produtoNaoDigitado["Descricao"] = produto.getDescricao();
                        NaoDigitados.Rows.Add(produtoNaoDigitado);
                    }
                }
                else
                {
                    GUIUtils.Erro(respNaoDigitados.MensagemErro);
                }
            }
            catch (Exception ex)
            {
                GUIUtils.Erro("Falha ao listar não contados:" + ex.Message);
            }
            finally
            {                
                this.Enabled = true;                
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Wired to the tab control's GotFocus, so focus passes straight on to the code field.
        /// </summary>
        private void FocarNoCodigoDoProduto(object sender, EventArgs e)
        {
            Utils.GUIUtils.Foco(this.txtCodigo);
        }

        #region [ Gerado pelo designer de formularios ]

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The table names ("Dados", "NaoDigitados") and column names set here must match the grid
        /// styles' MappingName values and the keys written by salvarHistorico and
        /// ConsultaNaoContados. Otherwise the grids show no styled columns, or the row writes
        /// throw.
        /// </summary>
        private void InitializeComponent()
        {
            this.Digitacao = new System.Data.DataTable();
            this.ColunaDigitacaoCodigo = new System.Data.DataColumn();
            this.ColunaDigitacaoDescricao = new System.Data.DataColumn();
            this.ColunaDigitacaoQuantidade = new System.Data.DataColumn();
            this.NaoDigitados = new System.Data.DataTable();
            this.ColunaNaoDigitadosCodigo = new System.Data.DataColumn();
            this.ColunaNaoDigitadosDescricao = new System.Data.DataColumn();
            this.tcDigitacao = new System.Windows.Forms.TabControl();
            this.tbDigitacao = new System.Windows.Forms.TabPage();
            this.btFecharLote = new System.Windows.Forms.Button();
            this.btConsultarProduto = new System.Windows.Forms.Button();
            this.btSalvarDigitacao = new System.Windows.Forms.Button();
            this.cbContagemUnitaria = new System.Windows.Forms.CheckBox();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtQuantidadeItens = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtQuantidade = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tpHistorico = new System.Windows.Forms.TabPage();
            this.dgDigitacoes = new System.Windows.Forms.DataGrid();
            this.dgtsDigitados = new System.Windows.Forms.DataGridTableStyle();
            this.scCodigoDigitados = new System.Windows.Forms.DataGridTextBoxColumn();
            this.scDescricaoDigitados = new System.Windows.Forms.DataGridTextBoxColumn();
            this.scQuantidadeDigitados = new System.Windows.Forms.DataGridTextBoxColumn();
            this.tsNaoDigitados = new System.Windows.Forms.TabPage();
            this.dgNaoDigitados = new System.Windows.Forms.DataGrid();
            this.dgtsNaoDigitados = new System.Windows.Forms.DataGridTableStyle();
            this.scCodigoNaoDigitado = new System.Windows.Forms.DataGridTextBoxColumn();
            this.scDescricaoNaoDigitado = new System.Windows.Forms.DataGridTextBoxColumn();
            this.btConsultar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Digitacao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NaoDigitados)).BeginInit();
            this.tcDigitacao.SuspendLayout();
            this.tbDigitacao.SuspendLayout();
            this.tpHistorico.SuspendLayout();
            this.tsNaoDigitados.SuspendLayout();
            this.SuspendLayout();
            // 
            // Digitacao
            // 
            this.Digitacao.Columns.AddRange(new System.Data.DataColumn[] {
            this.ColunaDigitacaoCodigo,
            this.ColunaDigitacaoDescricao,
            this.ColunaDigitacaoQuantidade});
            this.Digitacao.DisplayExpression = "";
            this.Digitacao.Prefix = "";
            this.Digitacao.TableName = "Dados";
            // 
            // ColunaDigitacaoCodigo
            // 
            this.ColunaDigitacaoCodigo.Caption = "Código";
            this.ColunaDigitacaoCodigo.ColumnMapping = System.Data.MappingType.Element;
            this.ColunaDigitacaoCodigo.ColumnName = "Codigo";
            this.ColunaDigitacaoCodigo.DataType = typeof(string);
            this.ColunaDigitacaoCodigo.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.ColunaDigitacaoCodigo.Expression = "";
            this.ColunaDigitacaoCodigo.Prefix = "";
            // 
            // ColunaDigitacaoDescricao
            // 
            this.ColunaDigitacaoDescricao.ColumnMapping = System.Data.MappingType.Element;
            this.ColunaDigitacaoDescricao.ColumnName = "Descricao";
            this.ColunaDigitacaoDescricao.DataType = typeof(string);
            this.ColunaDigitacaoDescricao.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.ColunaDigitacaoDescricao.Expression = "";
            this.ColunaDigitacaoDescricao.Prefix = "";
            // 
            // ColunaDigitacaoQuantidade
            // 
            this.ColunaDigitacaoQuantidade.Caption = "Qtd";
            this.ColunaDigitacaoQuantidade.ColumnMapping = System.Data.MappingType.Element;
            this.ColunaDigitacaoQuantidade.ColumnName = "Quantidade";
            this.ColunaDigitacaoQuantidade.DataType = typeof(double);
            this.ColunaDigitacaoQuantidade.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.ColunaDigitacaoQuantidade.Expression = "";
            this.ColunaDigitacaoQuantidade.Prefix = "";
            // 
            // NaoDigitados
            // 
            this.NaoDigitados.Columns.AddRange(new System.Data.DataColumn[] {
            this.ColunaNaoDigitadosCodigo,
            this.ColunaNaoDigitadosDescricao});
            this.NaoDigitados.DisplayExpression = "";
            this.NaoDigitados.Prefix = "";
            this.NaoDigitados.TableName = "NaoDigitados";
            // 
            // ColunaNaoDigitadosCodigo
            // 
            this.ColunaNaoDigitadosCodigo.Caption = "Código";
            this.ColunaNaoDigitadosCodigo.ColumnMapping = System.Data.MappingType.Element;
            this.ColunaNaoDigitadosCodigo.ColumnName = "Codigo";
            this.ColunaNaoDigitadosCodigo.DataType = typeof(string);
            this.ColunaNaoDigitadosCodigo.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.ColunaNaoDigitadosCodigo.Expression = "";
            this.ColunaNaoDigitadosCodigo.Prefix = "";
            // 
            // ColunaNaoDigitadosDescricao
            // 
            this.ColunaNaoDigitadosDescricao.Caption = "Descrição";
            this.ColunaNaoDigitadosDescricao.ColumnMapping = System.Data.MappingType.Element;
            this.ColunaNaoDigitadosDescricao.ColumnName = "Descricao";
            this.ColunaNaoDigitadosDescricao.DataType = typeof(string);
            this.ColunaNaoDigitadosDescricao.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.ColunaNaoDigitadosDescricao.Expression = "";
            this.ColunaNaoDigitadosDescricao.Prefix = "";
            // 
            // tcDigitacao
            // 
            this.tcDigitacao.Controls.Add(this.tbDigitacao);
            this.tcDigitacao.Controls.Add(this.tpHistorico);
            this.tcDigitacao.Controls.Add(this.tsNaoDigitados);
            this.tcDigitacao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcDigitacao.Location = new System.Drawing.Point(0, 0);
            this.tcDigitacao.Name = "tcDigitacao";
            this.tcDigitacao.SelectedIndex = 0;
            this.tcDigitacao.Size = new System.Drawing.Size(638, 455);
            this.tcDigitacao.TabIndex = 33;
            this.tcDigitacao.GotFocus += new System.EventHandler(this.FocarNoCodigoDoProduto);
            // 
            // tbDigitacao
            // 
            this.tbDigitacao.Controls.Add(this.btFecharLote);
            this.tbDigitacao.Controls.Add(this.btConsultarProduto);
            this.tbDigitacao.Controls.Add(this.btSalvarDigitacao);
            this.tbDigitacao.Controls.Add(this.cbContagemUnitaria);
            this.tbDigitacao.Controls.Add(this.txtDescricao);
            this.tbDigitacao.Controls.Add(this.label4);
            this.tbDigitacao.Controls.Add(this.txtQuantidadeItens);
            this.tbDigitacao.Controls.Add(this.label3);
            this.tbDigitacao.Controls.Add(this.txtQuantidade);
            this.tbDigitacao.Controls.Add(this.label2);
            this.tbDigitacao.Controls.Add(this.txtCodigo);
            this.tbDigitacao.Controls.Add(this.label1);
            this.tbDigitacao.Location = new System.Drawing.Point(4, 25);
            this.tbDigitacao.Name = "tbDigitacao";
            this.tbDigitacao.Size = new System.Drawing.Size(630, 426);
            this.tbDigitacao.Text = "Digitação";
            // 
            // btFecharLote
            // 
            this.btFecharLote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btFecharLote.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btFecharLote.Location = new System.Drawing.Point(0, 321);
            this.btFecharLote.Name = "btFecharLote";
            this.btFecharLote.Size = new System.Drawing.Size(630, 35);
            this.btFecharLote.TabIndex = 8;
            this.btFecharLote.Text = "FECHAR LOTE";
            this.btFecharLote.Click += new System.EventHandler(this.btFecharLote_Click);
            // 
            // btConsultarProduto
            // 
            this.btConsultarProduto.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btConsultarProduto.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btConsultarProduto.Location = new System.Drawing.Point(0, 356);
            this.btConsultarProduto.Name = "btConsultarProduto";
            this.btConsultarProduto.Size = new System.Drawing.Size(630, 35);
            this.btConsultarProduto.TabIndex = 7;
            this.btConsultarProduto.Text = "CONSULTAR PRODUTO";
            this.btConsultarProduto.Click += new System.EventHandler(this.btConsultarProduto_Click);
            // 
            // btSalvarDigitacao
            // 
            this.btSalvarDigitacao.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btSalvarDigitacao.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btSalvarDigitacao.Location = new System.Drawing.Point(0, 391);
            this.btSalvarDigitacao.Name = "btSalvarDigitacao";
            this.btSalvarDigitacao.Size = new System.Drawing.Size(630, 35);
            this.btSalvarDigitacao.TabIndex = 6;
            this.btSalvarDigitacao.Text = "SALVAR CONTAGEM";
            this.btSalvarDigitacao.Click += new System.EventHandler(this.Salvar);
            // 
            // cbContagemUnitaria
            // 
            this.cbContagemUnitaria.Location = new System.Drawing.Point(4, 106);
            this.cbContagemUnitaria.Name = "cbContagemUnitaria";
            this.cbContagemUnitaria.Size = new System.Drawing.Size(149, 16);
            this.cbContagemUnitaria.TabIndex = 5;
            this.cbContagemUnitaria.Text = "Contagem unitária?";
            this.cbContagemUnitaria.Click += new System.EventHandler(this.AtivarDesativarContagemUnitaria);
            // 
            // txtDescricao
            // 
            this.txtDescricao.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.txtDescricao.Location = new System.Drawing.Point(72, 28);
            this.txtDescricao.MaxLength = 6;
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.ReadOnly = true;
            this.txtDescricao.Size = new System.Drawing.Size(553, 23);
            this.txtDescricao.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 20);
            this.label4.Text = "Descrição:";
            // 
            // txtQuantidadeItens
            // 
            this.txtQuantidadeItens.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.txtQuantidadeItens.Location = new System.Drawing.Point(93, 78);
            this.txtQuantidadeItens.MaxLength = 7;
            this.txtQuantidadeItens.Name = "txtQuantidadeItens";
            this.txtQuantidadeItens.Size = new System.Drawing.Size(532, 23);
            this.txtQuantidadeItens.TabIndex = 4;
            this.txtQuantidadeItens.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidarQuantidadeESalvar);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 21);
            this.label3.Text = "Itens p/ Emb.:";
            // 
            // txtQuantidade
            // 
            this.txtQuantidade.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.txtQuantidade.Location = new System.Drawing.Point(83, 53);
            this.txtQuantidade.MaxLength = 7;
            this.txtQuantidade.Name = "txtQuantidade";
            this.txtQuantidade.Size = new System.Drawing.Size(542, 23);
            this.txtQuantidade.TabIndex = 2;
            this.txtQuantidade.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidarQuantidadeEmbalagensEAvancarParaProximoControle);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 20);
            this.label2.Text = "Embalagens:";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.txtCodigo.Location = new System.Drawing.Point(72, 3);
            this.txtCodigo.MaxLength = 100;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(553, 23);
            this.txtCodigo.TabIndex = 0;
            this.txtCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidarCodigoEAvancarParaOProximoControle);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 14);
            this.label1.Text = "Produto:";
            // 
            // tpHistorico
            // 
            this.tpHistorico.Controls.Add(this.dgDigitacoes);
            this.tpHistorico.Location = new System.Drawing.Point(4, 25);
            this.tpHistorico.Name = "tpHistorico";
            this.tpHistorico.Size = new System.Drawing.Size(630, 426);
            this.tpHistorico.Text = "Digitações";
            // 
            // dgDigitacoes
            // 
            this.dgDigitacoes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dgDigitacoes.DataSource = this.Digitacao;
            this.dgDigitacoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDigitacoes.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.dgDigitacoes.Location = new System.Drawing.Point(0, 0);
            this.dgDigitacoes.Name = "dgDigitacoes";
            this.dgDigitacoes.RowHeadersVisible = false;
            this.dgDigitacoes.Size = new System.Drawing.Size(630, 426);
            this.dgDigitacoes.TabIndex = 12;
            this.dgDigitacoes.TableStyles.Add(this.dgtsDigitados);
            // 
            // dgtsDigitados
            // 
            this.dgtsDigitados.GridColumnStyles.Add(this.scCodigoDigitados);
            this.dgtsDigitados.GridColumnStyles.Add(this.scDescricaoDigitados);
            this.dgtsDigitados.GridColumnStyles.Add(this.scQuantidadeDigitados);
            this.dgtsDigitados.MappingName = "Dados";
            // 
            // scCodigoDigitados
            // 
            this.scCodigoDigitados.Format = "";
            this.scCodigoDigitados.FormatInfo = null;
            this.scCodigoDigitados.HeaderText = "Código";
            this.scCodigoDigitados.MappingName = "Codigo";
            this.scCodigoDigitados.Width = 60;
            // 
            // scDescricaoDigitados
            // 
            this.scDescricaoDigitados.Format = "";
            this.scDescricaoDigitados.FormatInfo = null;
            this.scDescricaoDigitados.HeaderText = "Descrição";
            this.scDescricaoDigitados.MappingName = "Descricao";
            this.scDescricaoDigitados.Width = 100;
            // 
            // scQuantidadeDigitados
            // 
            this.scQuantidadeDigitados.Format = "";
            this.scQuantidadeDigitados.FormatInfo = null;
            this.scQuantidadeDigitados.HeaderText = "Qtd";
            this.scQuantidadeDigitados.MappingName = "Quantidade";
            this.scQuantidadeDigitados.Width = 40;
            // 
            // tsNaoDigitados
            // 
            this.tsNaoDigitados.Controls.Add(this.dgNaoDigitados);
            this.tsNaoDigitados.Controls.Add(this.btConsultar);
            this.tsNaoDigitados.Location = new System.Drawing.Point(4, 25);
            this.tsNaoDigitados.Name = "tsNaoDigitados";
            this.tsNaoDigitados.Size = new System.Drawing.Size(630, 426);
            this.tsNaoDigitados.Text = "Não Digitados";
            // 
            // dgNaoDigitados
            // 
            this.dgNaoDigitados.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dgNaoDigitados.DataSource = this.NaoDigitados;
            this.dgNaoDigitados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgNaoDigitados.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.dgNaoDigitados.Location = new System.Drawing.Point(0, 0);
            this.dgNaoDigitados.Name = "dgNaoDigitados";
            this.dgNaoDigitados.RowHeadersVisible = false;
            this.dgNaoDigitados.Size = new System.Drawing.Size(630, 391);
            this.dgNaoDigitados.TabIndex = 15;
            this.dgNaoDigitados.TableStyles.Add(this.dgtsNaoDigitados);
            // 
            // dgtsNaoDigitados
            // 
            this.dgtsNaoDigitados.GridColumnStyles.Add(this.scCodigoNaoDigitado);
            this.dgtsNaoDigitados.GridColumnStyles.Add(this.scDescricaoNaoDigitado);
            this.dgtsNaoDigitados.MappingName = "NaoDigitados";
            // 
            // scCodigoNaoDigitado
            // 
            this.scCodigoNaoDigitado.Format = "";
            this.scCodigoNaoDigitado.FormatInfo = null;
            this.scCodigoNaoDigitado.HeaderText = "Código";
            this.scCodigoNaoDigitado.MappingName = "Codigo";
            this.scCodigoNaoDigitado.NullText = "";
            this.scCodigoNaoDigitado.Width = 60;
            // 
            // scDescricaoNaoDigitado
            // 
            this.scDescricaoNaoDigitado.Format = "";
            this.scDescricaoNaoDigitado.FormatInfo = null;
            this.scDescricaoNaoDigitado.HeaderText = "Descrição";
            this.scDescricaoNaoDigitado.MappingName = "Descricao";
            this.scDescricaoNaoDigitado.NullText = "";
            this.scDescricaoNaoDigitado.Width = 150;
            // 
            // btConsultar
            // 
            this.btConsultar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btConsultar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btConsultar.Location = new System.Drawing.Point(0, 391);
            this.btConsultar.Name = "btConsultar";
            this.btConsultar.Size = new System.Drawing.Size(630, 35);
            this.btConsultar.TabIndex = 14;
            this.btConsultar.Text = "CONSULTAR";
            this.btConsultar.Click += new System.EventHandler(this.ConsultaNaoContados);
            // 
            // FormDigitacaoInventario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.tcDigitacao);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDigitacaoInventario";
            this.Text = "Contagem";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.Digitacao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NaoDigitados)).EndInit();
            this.tcDigitacao.ResumeLayout(false);
            this.tbDigitacao.ResumeLayout(false);
            this.tpHistorico.ResumeLayout(false);
            this.tsNaoDigitados.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
