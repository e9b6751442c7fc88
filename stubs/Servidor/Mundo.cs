/*
 * The stand-in back-office server's world (part of stubs/Servidor): the records of dados.txt and
 * what the requests change, kept in memory while it runs. Every reply is computed from them and
 * from the request, in the message layout of the client's Protocolo classes (shared/protocol.md).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Servidor
{
    public class Mundo
    {
        private const string NAO_IMPLEMENTADO = "ERRO|Servico nao existe ou nao esta implementado";
        private const string PARAMETROS_INVALIDOS = "ERRO|Parametros invalidos";

        private class Recusa : Exception
        {
            public Recusa(string mensagem) : base(mensagem) { }
        }

        private readonly object trava = new object();
        private readonly List<string[]> registros = new List<string[]>();
        private readonly Dictionary<int, int> camposPorServico = new Dictionary<int, int>();
        private readonly Dictionary<int, Func<string[], string>> servicos = new Dictionary<int, Func<string[], string>>();

        // What the requests change.
        private readonly Dictionary<string, double> saldos = new Dictionary<string, double>();
        private readonly List<string> reimpressoes = new List<string>();
        private readonly List<string> requisicoesAbastecimento = new List<string>();
        private readonly Dictionary<string, double> contagensInventario = new Dictionary<string, double>();
        private readonly HashSet<string> lotesFechados = new HashSet<string>();
        private readonly Dictionary<string, double> contagensConferencia = new Dictionary<string, double>();
        private readonly HashSet<string> conferenciasEncerradas = new HashSet<string>();
        private readonly Dictionary<string, string> pedidosConferidos = new Dictionary<string, string>();

        public Mundo(string arquivo)
        {
            foreach (string linha in File.ReadAllLines(arquivo, Encoding.UTF8))
            {
                if (linha.Trim().Length > 0 && !linha.StartsWith("#"))
                {
                    registros.Add(linha.Split('|'));
                }
            }
            foreach (string[] estoque in Registros("estoque"))
            {
                saldos[chave(estoque[1], estoque[2], estoque[3])] = double.Parse(estoque[4], CultureInfo.InvariantCulture);
            }

            // A message with no fields ("1|") carries one empty field.
            servico(1, 1, c => ok(exigir("versao", "Versão não definida")[1]));
            servico(9, 3, consultarProduto);
            servico(12, 1, c => { operador(c[0]); return "OK"; });
            servico(15, 1, c => lista(operador(c[0])[4].Split(',').Where(l => l != "").Select(l => nomeado(loja(l), 1)), "Nenhuma loja para o operador"));
            servico(16, 1, c => lista(Registros("local").Where(l => l[1] == loja(c[0])[1]).Select(l => nomeado(l, 2)), "Nenhum local na loja"));
            servico(17, 1, c => lista(Registros("ajuste").Select(t => nomeado(t, 1)), "Nenhum tipo de ajuste"));
            servico(18, 6, ajustar);
            servico(19, 1, c => ok(exigir("precos", "Preços não configurados").Skip(1).ToArray()));
            servico(20, 2, consultarPreco);
            servico(21, 2, c => { reimpressoes.Add(loja(c[0])[1] + "|" + produto(c[1])[1]); return "OK"; });
            servico(22, 2, entrar);
            servico(23, 2, c => operador(c[0])[5].Split(',').Contains(c[1]) ? "OK" : "ERRO|Acesso negado à rotina " + c[1]);
            servico(27, 6, transferir);
            servico(28, 1, c => lista(Registros("setor").Select(s => nomeado(s, 1)), "Nenhum setor"));
            servico(29, 1, c => lista(Registros("tiporequisicao").Select(t => nomeado(t, 1)), "Nenhum tipo de requisição"));
            servico(30, 5, requisitarConsumo);
            servico(38, 3, consultarEstoque);
            servico(41, 2, consultarEnderecos);
            servico(42, 1, c => lista(Registros("motivo").Select(m => nomeado(m, 1)), "Nenhum motivo de avaria"));
            servico(43, 2, c => ok(local(c[0], c[1])[4]));
            servico(44, 3, requisitarAbastecimento);
            servico(45, 3, c => operador(c[0])[6].Split(',').Contains(c[1] + ":" + c[2]) ? "OK" : "ERRO|Acesso negado à subrotina " + c[2]);

            // Inventories.
            servico(2, 1, c => lista(Registros("inventario").Select(i => i[1]), "Nenhum inventário aberto"));
            servico(3, 1, c => { string[] i = inventario(c[0]); return ok(i[1], i[3], i[4], i[2]); });
            servico(5, 4, c => contarInventario(c[0], "1", "", c[1], c[2]));
            servico(6, 6, c => contarInventario(c[0], c[1], c[2], c[3], c[4]));
            servico(8, 2, c => { loteAberto(inventario(c[0]), c[1]); return "OK"; });
            servico(24, 2, c => { lotesFechados.Add(loteAberto(inventario(c[0]), c[1])); return "OK"; });
            servico(31, 1, naoContados);

            // Incoming goods checks.
            servico(10, 2, consultarConferencia);
            servico(11, 5, contarConferencia);
            servico(13, 2, c => { operador(c[1]); conferenciasEncerradas.Add(conferenciaAberta(c[0])[1]); return "OK"; });
            servico(14, 2, consultarProdutoConferencia);

            // Outgoing checks of sales (V) and transfer (T) orders.
            servico(32, 2, c => { pedidoAberto("T", c[0], c[1]); return "OK"; });
            servico(33, 2, c => { pedidoAberto("V", c[0], c[1]); return "OK"; });
            servico(34, 4, c => consultarProdutoPedido("T", c));
            servico(35, 4, c => consultarProdutoPedido("V", c));
            servico(36, 4, c => encerrarPedido("T", c));
            servico(37, 4, c => encerrarPedido("V", c));
            servico(39, 3, c => validarPedido("T", c));
            servico(40, 3, c => validarPedido("V", c));
        }

        /// <summary>
        /// Answers one request line with one reply line (without its CRLF).
        /// </summary>
        public string Responder(string linha)
        {
            string[] partes = linha.Split('|');
            int codigo;
            if (!int.TryParse(partes[0], out codigo) || !servicos.ContainsKey(codigo))
            {
                return NAO_IMPLEMENTADO;
            }
            string[] campos = partes.Skip(1).ToArray();
            if (campos.Length != camposPorServico[codigo])
            {
                return PARAMETROS_INVALIDOS;
            }
            lock (trava)
            {
                try
                {
                    return servicos[codigo](campos);
                }
                catch (Recusa recusa)
                {
                    return "ERRO|" + recusa.Message;
                }
                catch (FormatException)
                {
                    return PARAMETROS_INVALIDOS;
                }
            }
        }

        private void servico(int codigo, int campos, Func<string[], string> tratador)
        {
            camposPorServico[codigo] = campos;
            servicos[codigo] = tratador;
        }

        #region Consultas ao mundo

        private IEnumerable<string[]> Registros(string tipo)
        {
            return registros.Where(r => r[0] == tipo);
        }

        private string[] exigir(string tipo, string mensagem, params string[] chaves)
        {
            foreach (string[] registro in Registros(tipo))
            {
                if (chaves.Select((valor, i) => registro[i + 1] == valor).All(igual => igual))
                {
                    return registro;
                }
            }
            throw new Recusa(mensagem);
        }

        private string[] operador(string codigo)
        {
            string[] encontrado = Registros("operador").FirstOrDefault(o => o[1].Equals(codigo, StringComparison.OrdinalIgnoreCase));
            if (encontrado == null)
            {
                throw new Recusa("Operador não encontrado");
            }
            return encontrado;
        }

        private string[] loja(string codigo)
        {
            return exigir("loja", "Loja não encontrada", codigo);
        }

        private string[] local(string codigoLoja, string codigo)
        {
            return exigir("local", "Local não encontrado", loja(codigoLoja)[1], codigo);
        }

        /// <summary>
        /// Finds a product by internal code, by barcode, or by a scale label: 13 digits starting
        /// with 2, then the product code in 5 digits, the weight in grams in 6, and a check digit.
        /// </summary>
        private string[] produto(string codigo)
        {
            string[] encontrado = Registros("produto").FirstOrDefault(p => p[1] == codigo || (p[2] != "" && p[2] == codigo));
            if (encontrado == null && ehEtiquetaBalanca(codigo))
            {
                string interno = int.Parse(codigo.Substring(1, 5)).ToString();
                encontrado = Registros("produto").FirstOrDefault(p => p[1] == interno && p[6] == "S");
            }
            if (encontrado == null)
            {
                throw new Recusa("Produto não encontrado");
            }
            return encontrado;
        }

        private static bool ehEtiquetaBalanca(string codigo)
        {
            return codigo.Length == 13 && codigo[0] == '2' && codigo.All(char.IsDigit);
        }

        private static string chave(params string[] partes)
        {
            return string.Join("|", partes);
        }

        private static double total(Dictionary<string, double> totais, string chave)
        {
            double valor;
            return totais.TryGetValue(chave, out valor) ? valor : 0;
        }

        private static void somar(Dictionary<string, double> totais, string chave, double quantidade)
        {
            totais[chave] = total(totais, chave) + quantidade;
        }

        private double saldo(string codigoLoja, string codigoLocal, string codigoProduto)
        {
            return total(saldos, chave(codigoLoja, codigoLocal, codigoProduto));
        }

        private void movimentar(string codigoLoja, string codigoLocal, string codigoProduto, double quantidade)
        {
            somar(saldos, chave(codigoLoja, codigoLocal, codigoProduto), quantidade);
        }

        private string[] inventario(string codigo)
        {
            return exigir("inventario", "Inventário não encontrado", codigo);
        }

        /// <summary>
        /// Lots are numbers: the client sends "7" for a lot typed as "007", and "001" when the
        /// inventory asks for no lot.
        /// </summary>
        private static string numeroLote(string lote)
        {
            int numero;
            return int.TryParse(lote, out numero) ? numero.ToString() : lote;
        }

        private string loteAberto(string[] inventario, string lote)
        {
            string numero = numeroLote(lote);
            if (!Registros("lote").Any(l => l[1] == inventario[1] && numeroLote(l[2]) == numero))
            {
                throw new Recusa("Lote " + lote + " não encontrado no inventário");
            }
            string chaveLote = chave(inventario[1], numero);
            if (lotesFechados.Contains(chaveLote))
            {
                throw new Recusa("Lote " + lote + " já fechado");
            }
            return chaveLote;
        }

        private string[] conferenciaAberta(string numero)
        {
            string[] conferencia = exigir("conferencia", "Conferência não encontrada", numero);
            if (conferenciasEncerradas.Contains(conferencia[1]))
            {
                throw new Recusa("Conferência já encerrada");
            }
            return conferencia;
        }

        private string[] produtoDaConferencia(string[] conferencia, string codigoProduto)
        {
            string[] p = produto(codigoProduto);
            if (!Registros("itemconferencia").Any(i => i[1] == conferencia[1] && i[2] == p[1]))
            {
                throw new Recusa("Produto não pertence à conferência");
            }
            return p;
        }

        private string[] pedidoAberto(string tipo, string codigoLoja, string numero)
        {
            string[] pedido = exigir("pedido", "Pedido não encontrado", tipo, loja(codigoLoja)[1], numero);
            if (pedidosConferidos.ContainsKey(chave(pedido[1], pedido[2], pedido[3])))
            {
                throw new Recusa("Pedido já conferido");
            }
            return pedido;
        }

        private static Dictionary<string, double> itensPedido(string[] pedido)
        {
            return pedido[4].Split(',').Select(i => i.Split(':')).ToDictionary(i => i[0], i => double.Parse(i[1], CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Entries as Tipos.Digitacoes.ToString writes them: code:qty;code:qty.
        /// </summary>
        private List<KeyValuePair<string[], double>> digitacoes(string texto)
        {
            List<KeyValuePair<string[], double>> lista = new List<KeyValuePair<string[], double>>();
            foreach (string item in texto.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] partes = item.Split(':');
                if (partes.Length != 2)
                {
                    throw new FormatException();
                }
                lista.Add(new KeyValuePair<string[], double>(produto(partes[0]), quantidade(partes[1])));
            }
            if (lista.Count == 0)
            {
                throw new Recusa("Nenhum produto informado");
            }
            return lista;
        }

        #endregion

        #region Formatos

        // Quantities travel in the current culture on both ends (shared/protocol.md).
        private static double quantidade(string texto)
        {
            return double.Parse(texto, CultureInfo.CurrentCulture);
        }

        private static string numero(double valor)
        {
            return valor.ToString(CultureInfo.CurrentCulture);
        }

        private static string ok(params string[] campos)
        {
            return campos.Length == 0 ? "OK" : "OK|" + string.Join("|", campos);
        }

        private static string lista(IEnumerable<string> itens, string mensagemVazia)
        {
            string[] todos = itens.ToArray();
            if (todos.Length == 0)
            {
                throw new Recusa(mensagemVazia);
            }
            return ok(todos);
        }

        /// <summary>
        /// "code - NAME", the form whose fixed-width start the client's combos cut.
        /// </summary>
        private static string nomeado(string[] registro, int indiceCodigo)
        {
            return registro[indiceCodigo] + " - " + registro[indiceCodigo + 1];
        }

        #endregion

        #region Serviços

        private string consultarProduto(string[] c)
        {
            string[] p = produto(c[0]);
            loja(c[1]);
            if (c[2] != "V" && c[2] != "C")
            {
                throw new Recusa("Tipo de unidade inválido");
            }
            double peso = ehEtiquetaBalanca(c[0]) && p[2] != c[0] ? int.Parse(c[0].Substring(6, 6)) / 1000.0 : 0;
            return ok(p[3], p[6], numero(peso), p[7], c[2] == "C" ? p[5] : p[4], p[1], p[8]);
        }

        private string entrar(string[] c)
        {
            string[] o = operador(c[0]);
            if (o[3] != c[1])
            {
                throw new Recusa("Senha inválida");
            }
            return ok(o[1], o[2]);
        }

        private string ajustar(string[] c)
        {
            string[] l = local(c[0], c[1]);
            string[] tipo = exigir("ajuste", "Tipo de ajuste não encontrado", c[2]);
            string[] p = produto(c[4]);
            double q = quantidade(c[5]);
            movimentar(l[1], l[2], p[1], tipo[3] == "-" ? -q : q);
            return "OK";
        }

        private string consultarPreco(string[] c)
        {
            string[] p = produto(c[1]);
            string[] preco = exigir("preco", "Produto sem preço na loja", loja(c[0])[1], p[1]);
            Func<string, string> formatar = v => double.Parse(v, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
            return ok(p[3], formatar(preco[3]), formatar(preco[4]), formatar(preco[5]), preco[6], preco[7], preco[8]);
        }

        private string transferir(string[] c)
        {
            string[] origem = local(c[0], c[1]);
            string[] destino = local(c[0], c[2]);
            if (c[5] == "" && destino[4] == "A")
            {
                throw new Recusa("Informe o motivo de avaria para o local de destino");
            }
            if (c[5] != "")
            {
                exigir("motivo", "Motivo de avaria não encontrado", c[5]);
            }
            foreach (KeyValuePair<string[], double> d in digitacoes(c[4]))
            {
                movimentar(origem[1], origem[2], d.Key[1], -d.Value);
                movimentar(destino[1], destino[2], d.Key[1], d.Value);
            }
            return "OK";
        }

        private string requisitarConsumo(string[] c)
        {
            string[] l = loja(c[0]);
            exigir("setor", "Setor não encontrado", c[1]);
            exigir("tiporequisicao", "Tipo de requisição não encontrado", c[2]);
            string[] estoque = Registros("local").FirstOrDefault(r => r[1] == l[1] && r[4] == "E");
            if (estoque == null)
            {
                throw new Recusa("Loja sem local de estoque");
            }
            foreach (KeyValuePair<string[], double> d in digitacoes(c[4]))
            {
                movimentar(l[1], estoque[2], d.Key[1], -d.Value);
            }
            return "OK";
        }

        private string consultarEstoque(string[] c)
        {
            string[] l = local(c[0], c[1]);
            string[] p = produto(c[2]);
            return ok(p[3], p[4], numero(saldo(l[1], l[2], p[1])));
        }

        private string consultarEnderecos(string[] c)
        {
            string[] l = loja(c[0]);
            string[] p = produto(c[1]);
            return lista(Registros("endereco").Where(e => e[1] == l[1] && e[2] == p[1]).Select(e => e[3] + ";" + e[4]), "Produto sem endereço na loja");
        }

        private string requisitarAbastecimento(string[] c)
        {
            string[] l = loja(c[0]);
            List<KeyValuePair<string[], double>> itens = digitacoes(c[2]);
            requisicoesAbastecimento.Add(l[1] + "|" + c[1] + "|" + c[2]);
            return ok("Requisição de abastecimento " + requisicoesAbastecimento.Count + " gerada com " + itens.Count + " produto(s)");
        }

        private string contarInventario(string codigoInventario, string contagem, string lote, string codigoProduto, string texto)
        {
            string[] i = inventario(codigoInventario);
            int numero = int.Parse(contagem);
            if (numero < 1 || numero > 3)
            {
                throw new Recusa("Contagem inválida");
            }
            if (i[4] == "S")
            {
                loteAberto(i, lote);
            }
            string[] p = produto(codigoProduto);
            if (!i[5].Split(',').Contains(p[1]))
            {
                throw new Recusa("Produto não pertence ao inventário");
            }
            somar(contagensInventario, chave(i[1], numero.ToString(), numeroLote(lote), p[1]), quantidade(texto));
            return "OK";
        }

        private string naoContados(string[] c)
        {
            string[] i = inventario(c[0]);
            HashSet<string> contados = new HashSet<string>(contagensInventario.Keys
                .Where(k => k.StartsWith(i[1] + "|")).Select(k => k.Substring(k.LastIndexOf('|') + 1)));
            return ok(i[5].Split(',').Where(p => !contados.Contains(p)).Select(p => p + ";" + produto(p)[3]).ToArray());
        }

        private string consultarConferencia(string[] c)
        {
            int campo = c[1] == "L" ? 2 : c[1] == "C" ? 1 : -1;
            if (campo < 0)
            {
                throw new FormatException();
            }
            string[] conferencia = Registros("conferencia").FirstOrDefault(r => r[campo].Equals(c[0], StringComparison.OrdinalIgnoreCase));
            if (conferencia == null)
            {
                throw new Recusa("Conferência não encontrada");
            }
            conferenciaAberta(conferencia[1]);
            return ok(conferencia[1], conferencia[3]);
        }

        private string consultarProdutoConferencia(string[] c)
        {
            string[] conferencia = exigir("conferencia", "Conferência não encontrada", c[0]);
            string[] p = produtoDaConferencia(conferencia, c[1]);
            return ok(p[3], p[6], p[5], p[8] == "S" && conferencia[3] == "S" ? "S" : "N");
        }

        private string contarConferencia(string[] c)
        {
            string[] conferencia = conferenciaAberta(c[0]);
            operador(c[1]);
            string[] p = produtoDaConferencia(conferencia, c[2]);
            double q = quantidade(c[3]);
            DateTime validade;
            if (c[4] != "" && !DateTime.TryParseExact(c[4], "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out validade))
            {
                throw new Recusa("Validade inválida");
            }
            somar(contagensConferencia, chave(conferencia[1], p[1], c[4]), q);
            return "OK";
        }

        private string consultarProdutoPedido(string tipo, string[] c)
        {
            string[] pedido = pedidoAberto(tipo, c[0], c[1]);
            string[] p = produto(c[3]);
            double pedida;
            if (!itensPedido(pedido).TryGetValue(p[1], out pedida))
            {
                throw new Recusa("Produto não pertence ao pedido");
            }
            return ok(p[3], p[6], p[4], numero(pedida), p[1]);
        }

        /// <summary>
        /// Fails while an ordered product is missing from the entries, listing them as
        /// code;description from the second field on.
        /// </summary>
        private string validarPedido(string tipo, string[] c)
        {
            string[] pedido = pedidoAberto(tipo, c[0], c[1]);
            HashSet<string> digitados = new HashSet<string>(digitacoes(c[2]).Select(d => d.Key[1]));
            string[] faltando = itensPedido(pedido).Keys.Where(k => !digitados.Contains(k)).Select(k => k + ";" + produto(k)[3]).ToArray();
            return faltando.Length == 0 ? "OK" : "ERRO|" + string.Join("|", faltando);
        }

        private string encerrarPedido(string tipo, string[] c)
        {
            string[] pedido = pedidoAberto(tipo, c[0], c[1]);
            digitacoes(c[3]);
            pedidosConferidos[chave(pedido[1], pedido[2], pedido[3])] = c[2] + "|" + c[3];
            return "OK";
        }

        #endregion
    }
}
