/*
 * Spells a decimal amount in words and then adds its cents as a fraction over 100. Letra joins the
 * words for the whole part from GetEnteros with " con NN/100" from GetDecimales. GetEnteros splits
 * the whole part at 10^9, recurses on the thousand-millions and on the remainder, and hands any
 * part below 10^9 to NumeroALetraFunction.NumeroLetra, lower-casing what it returns.
 */
#region Using
using System;
using System.Runtime.CompilerServices;
using JalreRex.Commons.CommonFunctions;
#endregion

namespace JalreRex.Data.Services.UserDefinedFields.Expressions
{
	/// <summary>
	/// Numero a Letra
	/// 
	/// </summary>

	public class NumeroALetra
	{
		#region Métodos Públicos

		/// <summary>
		/// Convierte un número a letra.
		/// </summary>
		/// <param name="numero">a procesar.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Letra( decimal numero )
		{
			string cad = NumeroALetra.GetEnteros(numero);
			cad += NumeroALetra.GetDecimales(numero);
			return cad;
		}

		#endregion

		#region Métodos privados
		[MethodImpl(MethodImplOptions.NoInlining)]
		static string GetEnteros(decimal value)
		{
			long cantidad, auxi = 0;
			// Accepts 0 through 999999999999999.99, and negative amounts throw
			// ArgumentOutOfRangeException.
			if (value < 0 || value > 999999999999999.99m)
				throw new ArgumentOutOfRangeException();

			auxi = (long)value;
			cantidad = (long)(Math.Floor(auxi / Math.Pow(10, 9)));
			auxi = auxi % ((long)Math.Pow(10, 9));

			switch (cantidad)
			{
				// Values below 10^9 are spelled by the common conversion; a zero part adds nothing.
				case 0:
					// A zero part returns empty text, so Letra(0) gives just " con 00/100" and
					// exactly 10^9 gives "mil millón " with a trailing space.
					return auxi == 0 ? string.Empty : NumeroALetraFunction.NumeroLetra(auxi.ToString(), string.Empty, string.Empty, 0, false, false).ToLower();

				case 1:
					return "mil millón " + GetEnteros(auxi);

				// 2000000005 splits into 2 and 5, giving GetEnteros(2) + " mil millones " +
				// GetEnteros(5).
				default:
					return GetEnteros(cantidad) + " mil millones " + GetEnteros(auxi);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static string GetDecimales(decimal value)
		{
			long d1, temp;

			temp = (long)value;
			// Cents are value*100 minus whole*100, truncated. For 12.345 that is 1234.5 - 1200 =
			// 34.5, which becomes 34 and prints as "34", while 12.05 prints as "05".
			d1 = (long)(value * 100 - temp * 100);
			return (" con " + d1.ToString("00") + "/100");
		}

		#endregion
	}
}
