/*
 * Holds typed entries as pairs of product code and quantity. Its list type's ToString turns them
 * into the "code:quantity;code:quantity" text that requests embed as one field.
 */
namespace Tipos
{
	using System.Collections.Generic;

	public class Digitacao
	{
		private string codigo;
		private double quantidade;

		public Digitacao(string codigo, double quantidade)
		{
			this.codigo = codigo;
			this.quantidade = quantidade;
		}

		public string getCodigo()
		{
			return codigo;
		}

		public double getQuantidade()
		{
			return quantidade;
		}

		/// <summary>
		/// Replaces the stored quantity rather than adding to it: after new Digitacao("A", 2) and
		/// adicionarQuantidade(3), getQuantidade returns 3.
		/// </summary>
		public void adicionarQuantidade(double quantidade)
		{
			this.quantidade = quantidade;
		}
	}

	public class Digitacoes : List<Digitacao>
	{
		public override string ToString()
		{
			string digitacoesFormatadas = "";

			foreach (Digitacao digitacao in this)
			{
				digitacoesFormatadas += digitacao.getCodigo() + ':' + digitacao.getQuantidade().ToString() + ';';
			}

			if (!string.IsNullOrEmpty(digitacoesFormatadas))
			{
				// Drops the trailing ';', so entries A:2 and B:1.5 become "A:2;B:1.5", and an
				// empty list yields an empty string; quantities use current-culture formatting.
				digitacoesFormatadas = digitacoesFormatadas.Remove(digitacoesFormatadas.Length - 1, 1);
			}

			return digitacoesFormatadas;
		}
	}
}
