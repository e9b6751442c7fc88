/*
 * Static helpers for message boxes, focus handling, modal screens and permission checks. Every
 * permission check asks the server through ProtocoloHelper, using the operator code held by
 * DadosSistema.
 */
using System;
using System.Windows.Forms;
using Protocolo;

namespace Utils
{
    public class GUIUtils
    {
        public static void Mensagem(string mensagem)
        {
            MessageBox.Show(mensagem, "Atenção");
        }

        public static void Erro(string mensagem)
        {
            MessageBox.Show(mensagem, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public static bool Pergunta(string pergunta)
        {
            DialogResult resultado = MessageBox.Show(pergunta, "Pergunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            return resultado == DialogResult.Yes;
        }

        /// <summary>
        /// Shows a screen modally and disposes it once it closes. Under Mono an undisposed screen
        /// is finalized later with its message boxes still owned by it, and that crashes the program.
        /// </summary>
        public static DialogResult ExibirDialogo(Form tela)
        {
            using (tela)
            {
                return tela.ShowDialog();
            }
        }

        /// <summary>
        /// Text boxes also get their whole text selected, so typing replaces the old value.
        /// </summary>
        public static void Foco(Control controle)
        {
            controle.Focus();
            //selecionar o texto caso seja uma caixa de texto
            if (controle is TextBoxBase)
                (controle as TextBoxBase).SelectAll();
        }

        public static bool AcessoConfiguracao()
        {
            // With no operator code set, configuration access is granted without asking the
            // server.
            if (string.IsNullOrEmpty(Configuracoes.DadosSistema.getInstance().getCodigoOperador()))
            {
                return true;
            }
            return Acesso("1157");
        }
        
        public static bool AcessoAjuste()
        {
            // Needs both subroutine permissions; && skips the second query when the first is
            // denied.
            return AcessoSubrotina("0522", "Acesso") && AcessoSubrotina("0522", "Inclusao");
        }

        public static bool Acesso(string codigoRotina)
        {
            RespostaAcesso resposta = ProtocoloHelper.Acesso(Configuracoes.DadosSistema.getInstance().getCodigoOperador(), codigoRotina);
            return resposta.Sucesso;
        }

        public static bool AcessoSubrotina(string codigoRotina, string codigoSubrotina)
        {
            RespostaAcessoSubrotina resposta = ProtocoloHelper.AcessoSubrotina(Configuracoes.DadosSistema.getInstance().getCodigoOperador(), codigoRotina, codigoSubrotina);
            // This specific server error message counts as granted, so a server that does not
            // provide the subroutine check does not block access.
            if (!resposta.Sucesso && !String.IsNullOrEmpty(resposta.MensagemErro) && resposta.MensagemErro.Equals("Servico nao existe ou nao esta implementado")){
                return true;
            }
            return resposta.Sucesso;
        }
    }
}
