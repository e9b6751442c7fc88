using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Configuracoes;
using Formularios;
using Protocolo;
using Xunit;

namespace Coletor.Tests
{
    /// <summary>
    /// The count, check and stock query screens, typed into field by field with Enter as the
    /// operator does, against the stand-in server. They need a screen: make test runs them
    /// under xvfb-run where there is none. Every box or screen that opens modally over the
    /// screen under test is closed at once, and its title is kept in abertas.
    /// </summary>
    public class TelasTests : ComServidor
    {
        /// <summary>
        /// Titles of each modal form the timer closed, in the order they appeared.
        /// </summary>
        private readonly List<string> abertas = new List<string>();
        /// <summary>
        /// A Windows Forms timer, so its ticks run on the UI thread, including inside a modal
        /// form's message loop.
        /// </summary>
        private readonly Timer fechador = new Timer();

        public TelasTests()
        {
            DadosSistema.getInstance().setCodigoOperador("ADMIN");
            fechador.Interval = 50;
            fechador.Tick += delegate
            {
                // ToList copies the matches before closing, because Close changes OpenForms while
                // it is being enumerated.
                foreach (Form tela in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    abertas.Add(tela.Text);
                    tela.Close();
                }
            };
            fechador.Start();
        }

        private static Control Controle(Form tela, string nome)
        {
            // Searches nested containers too; Single throws unless exactly one control has that
            // name.
            return tela.Controls.Find(nome, true).Single();
        }

        /// <summary>Raises one of the control's events, as a key or a click does.</summary>
        private static void Disparar(Control controle, string evento, EventArgs argumentos)
        {
            // OnKeyPress and OnClick are protected on Control, hence the reflection; each has a
            // single overload, so a lookup by name alone finds it.
            typeof(Control).GetMethod(evento, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(controle, new object[] { argumentos });
        }

        private static void Digitar(Form tela, string campo, string texto)
        {
            Control caixa = Controle(tela, campo);
            caixa.Text = texto;
            Disparar(caixa, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        /// <summary>Points the client at a port that took the connection and then closed.</summary>
        private static void PerderAConexao()
        {
            // Binding port 0 and then stopping leaves a port with nothing listening on it, so the
            // client's next request fails to connect.
            TcpListener fechado = new TcpListener(IPAddress.Loopback, 0);
            fechado.Start();
            ProtocoloHelper.definirConfiguracao(new Configuracao("127.0.0.1", ((IPEndPoint)fechado.LocalEndpoint).Port));
            fechado.Stop();
        }

        [Fact]
        public void Job03_SenhaFicaMascarada()
        {
            using (FormLogin tela = new FormLogin())
            {
                Assert.NotEqual('\0', ((TextBox)Controle(tela, "txtSenha")).PasswordChar);
            }
        }

        /// <summary>Store 000003 has a single location, which the screens choose and lock.</summary>
        [Fact]
        public void Jobs06_07_15_LocalVoltaASerEscolhidoAoTrocarParaLojaComVariosLocais()
        {
            // Index 2 is expected to be store 000003, which locks its single location; going back
            // to index 0 must enable the location again. On the transfer screen the location box
            // is cbLocalOrigem.
            foreach (Form tela in new Form[] { new FormConfiguracaoAjuste(), new FormConfiguracaoTransferenciaLocal(), new FormConsultaEstoque() })
            {
                using (tela)
                {
                    tela.Show();
                    ComboBox loja = (ComboBox)Controle(tela, "cbLoja");
                    Control local = Controle(tela, tela is FormConfiguracaoTransferenciaLocal ? "cbLocalOrigem" : "cbLocal");
                    loja.SelectedIndex = 2;
                    Assert.False(local.Enabled);
                    loja.SelectedIndex = 0;
                    Assert.True(local.Enabled, tela.Text);
                }
            }
            Assert.Empty(abertas);
        }

        [Fact]
        public void Job07_SemMotivosDeAvariaListadosODestinoAindaEEscolhido()
        {
            // A temporary copy of the data file without its motivo| lines gives a server that has
            // no damage reasons.
            string semMotivos = Path.GetTempFileName();
            File.WriteAllLines(semMotivos, File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados.txt"))
                .Where(linha => !linha.StartsWith("motivo|")));
            // This second server takes over as the client's target, and the finally block stops it
            // and deletes the copy however the test ends.
            Servidor.Servidor servidor = new Servidor.Servidor(semMotivos, 0);
            servidor.Iniciar();
            try
            {
                ProtocoloHelper.definirConfiguracao(new Configuracao("127.0.0.1", servidor.Porta));
                using (FormConfiguracaoTransferenciaLocal tela = new FormConfiguracaoTransferenciaLocal())
                {
                    tela.Show();
                    ((ComboBox)Controle(tela, "cbLoja")).SelectedIndex = 0;
                    ((ComboBox)Controle(tela, "cbLocalDestino")).SelectedIndex = 1;
                    Assert.False(Controle(tela, "cbMotivoAvaria").Enabled);
                }
            }
            finally
            {
                servidor.Parar();
                File.Delete(semMotivos);
            }
        }

        [Fact]
        public void Job05_ContagemUnitariaVoltaAUmDepoisDaEtiquetaDeBalanca()
        {
            // The count screen is set up through this singleton, whose values persist into later
            // tests.
            ConfiguracaoContagem contagem = ConfiguracaoContagem.getInstance();
            contagem.setCodigoInventario("INV002");
            contagem.setSolicitaLote(true);
            contagem.setContagemMultipla(true);
            contagem.setMultiplicaQuantidade(false);
            contagem.setCodigoLote("1");
            contagem.setNumeroContagem(1);
            contagem.setCodigoLoja("000001");
            using (FormDigitacaoInventario tela = new FormDigitacaoInventario())
            {
                tela.Show();
                Disparar(Controle(tela, "cbContagemUnitaria"), "OnClick", EventArgs.Empty);
                Digitar(tela, "txtCodigo", "1001");
                Digitar(tela, "txtCodigo", "2020010012501");
                Digitar(tela, "txtCodigo", "1003");

                DataTable historico = (DataTable)((DataGrid)Controle(tela, "dgDigitacoes")).DataSource;
                // The expected quantities are 1, 1.25 and 1: the middle code brings its own
                // quantity, and the entry after it goes back to one.
                Assert.Equal(new[] { 1, 1.25, 1 }, historico.Rows.Cast<DataRow>().Select(linha => (double)linha["Quantidade"]));
                Assert.Empty(abertas);
            }
        }

        [Fact]
        public void Job11_ProdutoForaDaConferenciaFicaNoCodigoSemAbrirAValidade()
        {
            ConfiguracaoConferencia.getInstance().setCodigoConferencia(55001);
            ConfiguracaoConferencia.getInstance().setIDConferencia("LOC-0001");
            using (FormDigitacaoConferencia tela = new FormDigitacaoConferencia())
            {
                tela.Show();
                Digitar(tela, "txtCodigo", "1002");
                Digitar(tela, "txtCodigo", "1003");
                Digitar(tela, "txtQuantidade", "5");
                // The three entries together give exactly two Erro boxes and no other modal form,
                // so no validity screen opened.
                Assert.Equal(new[] { "Erro", "Erro" }, abertas);

                Digitar(tela, "txtCodigo", "1001");
                Digitar(tela, "txtQuantidade", "10");
                // A product in the check, once given a quantity, clears the code field for the
                // next entry without opening a box.
                Assert.Equal("", Controle(tela, "txtCodigo").Text);
                Assert.Equal(2, abertas.Count);
            }
        }

        /// <summary>0.1 + 0.2 is not exactly 0.3 in floating point.</summary>
        [Fact]
        public void Job11_ValidadesFracionadasQueSomamOTotalPodemEncerrar()
        {
            using (FormControleValidade tela = new FormControleValidade())
            {
                // The total to split is 0.3; entering 0.1 with a date and then saving 0.2 adds up
                // to 0.30000000000000004 in double arithmetic.
                tela.setDados(0.3, "2001 - QUEIJO MUSSARELA");
                tela.Show();
                Digitar(tela, "txtQuantidade", 0.1.ToString());
                Disparar(Controle(tela, "dtpValidade"), "OnKeyPress", new KeyPressEventArgs('\r'));
                Controle(tela, "txtQuantidade").Text = 0.2.ToString();
                Disparar(Controle(tela, "btSalvar"), "OnClick", EventArgs.Empty);
                // A Pergunta box rather than an Erro is the expected outcome of the save.
                Assert.Equal(new[] { "Pergunta" }, abertas);
            }
        }

        [Fact]
        public void Job12_FalhaDeRedeAoConsultarOPedidoViraMensagem()
        {
            using (FormConfiguracoesConferenciaSaida tela = new FormConfiguracoesConferenciaSaida())
            {
                tela.Show();
                ((ComboBox)Controle(tela, "cbLoja")).SelectedIndex = 0;
                PerderAConexao();
                Digitar(tela, "txtCodigo", "5001");
                // An exception escaping the handler would surface through Invoke and fail the
                // test; a single Erro box is expected instead.
                Assert.Equal(new[] { "Erro" }, abertas);
            }
        }

        /// <summary>The entry screen closing a transfer, as FormConfiguracaoTransferenciaLocal sets it up.</summary>
        [Fact]
        public void Job07_FalhaDeRedeAoEncerrarMantemAsDigitacoes()
        {
            using (FormDigitacaoMultipla tela = new FormDigitacaoMultipla())
            {
                // The validation delegate accepts any product as typed, so only the close reaches
                // the server.
                tela.setEventoValidarProduto(delegate (string produto, ref string codigo, ref string descricao, ref string unidade, ref double quantidade, ref bool balanca, ref string mensagem)
                {
                    codigo = produto;
                    return true;
                });
                tela.setEventoSalvarContagem(digitacoes => ProtocoloHelper.EncerrarTransferenciaEntreLocais("000001", "001", "002", "ADMIN", digitacoes, "").Sucesso);
                tela.Show();
                Digitar(tela, "txtCodigo", "1001");
                Digitar(tela, "txtQuantidade", "2");
                PerderAConexao();
                Disparar(Controle(tela, "btEncerrar"), "OnClick", EventArgs.Empty);

                Assert.Equal(new[] { "Erro" }, abertas);
                // The failed close shows one Erro box and keeps the typed row in the grid.
                Assert.Equal(1, ((DataTable)((DataGrid)Controle(tela, "dgDigitacoes")).DataSource).Rows.Count);
            }
        }

        [Fact]
        public void Job15_PrecosSomemQuandoAConsultaFalha()
        {
            using (FormConsultaEstoque tela = new FormConsultaEstoque())
            {
                tela.Show();
                ((ComboBox)Controle(tela, "cbLoja")).SelectedIndex = 0;
                ((ComboBox)Controle(tela, "cbLocal")).SelectedIndex = 0;
                Control precos = Controle(tela, "pnPreco");

                Digitar(tela, "txtCodigo", "1001");
                // Prices appear for a found product; a failed lookup or an empty code hides them,
                // and the whole sequence opens only these two boxes, in this order.
                Assert.True(precos.Visible);
                Digitar(tela, "txtCodigo", "9999");
                Assert.False(precos.Visible);
                Digitar(tela, "txtCodigo", "1001");
                Digitar(tela, "txtCodigo", "");
                Assert.False(precos.Visible);
                Assert.Equal(new[] { "Erro", "Atenção" }, abertas);
            }
        }

        public override void Dispose()
        {
            // The timer is disposed before the base class stops the server.
            fechador.Dispose();
            base.Dispose();
        }
    }
}
