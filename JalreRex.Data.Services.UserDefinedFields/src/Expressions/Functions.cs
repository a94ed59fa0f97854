/*
 * Collects formula helper functions as private static methods that take and return Object. Several
 * number functions return 0 for a null value and null when UserDefinedFieldUtil.IsNumeric rejects
 * the value's type, and they then work in decimal. Text functions work on each argument's ToString
 * text, and date functions parse a value's text with DateTime.Parse before using it. SumaFecha and
 * ExtraeFecha accept the units days, years, months, hours or minutes and throw
 * InvalidExpressionException for any other unit.
 */
#region Usings

using System;
using System.Data;
using System.Runtime.CompilerServices;
using Spring.Expressions;

#endregion

namespace JalreRex.Data.Services.UserDefinedFields.Expressions
{
	public class Functions
	{
#region IIf

		/// <summary>
		/// Treats null, false and a boxed int 0 as false. Equals is type-sensitive, so 0.0, 0L, 0m
		/// or the text "0" count as true and yield the second argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object IIf( Object condition, Object verdadero, Object falso )
		{
			if (condition == null)
				return falso;
			if (condition.Equals(false))
				return falso;
			if (condition.Equals(0))
				return falso;
			return verdadero;
		}

#endregion

		/// <summary>
		/// Returns 21% of a numeric value as a decimal, so 100 gives 21.00. A null or non-numeric
		/// value gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object IVA(Object data)
		{
			if (data == null)
				return null;
			if (UserDefinedFieldUtil.IsNumeric(data.GetType()) == false)
				return null;
			return Convert.ToDecimal(data) * 0.21M;
		}

		/// <summary>
		/// Adds as decimal every argument whose type IsNumeric accepts and skips nulls and
		/// everything else. Passing no arguments gives 0, while a null array gives the bool false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object Suma(params Object[] args) 
		{
			decimal result = 0;
			if (args == null) 
				return false;
			foreach (Object obj in args)
			{
				if (obj == null)
					continue;
				if (UserDefinedFieldUtil.IsNumeric(obj.GetType() ) == false)
					continue;
				decimal val = Convert.ToDecimal(obj);
				result += val;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object Absoluto(Object valor)
		{
			if ( valor == null )
				return 0;
			if (UserDefinedFieldUtil.IsNumeric(valor.GetType()) == false)
				return null;

			return Math.Abs(Convert.ToDecimal(valor));
		}

		/// <summary>
		/// Flips the sign in decimal, so 5 gives -5 and -2.5 gives 2.5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object Negativo(Object valor)
		{
			if (valor == null)
				return 0;
			if (UserDefinedFieldUtil.IsNumeric(valor.GetType()) == false)
				return null;

			return Convert.ToDecimal(valor) * -1;
		}
#region Matemáticas

		/// <summary>
		/// Rounds with midpoints going away from zero, so 2.345 with 2 decimals gives 2.35 and -2.5
		/// with 0 gives -3. A null decimals argument recurses with 2. Math.Round throws when
		/// decimals is below 0 or above 28.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object Redondear( Object valor, Object decimales )
		{
			if ( valor == null )
				return 0;
			if ( UserDefinedFieldUtil.IsNumeric( valor.GetType() ) == false )
				return null;

			if ( decimales == null )
				return Redondear( valor, 2 );
			int res = Convert.ToInt32( decimales );
			return Math.Round( Convert.ToDecimal( valor ), res, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Rounds toward positive infinity, so 2.1 gives 3 and -2.1 gives -2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object RedondearMas( Object valor)
		{
			if ( valor == null )
				return 0;
			if ( UserDefinedFieldUtil.IsNumeric( valor.GetType() ) == false )
				return null;

			return Math.Ceiling(Convert.ToDecimal( valor ));
		}

		/// <summary>
		/// Rounds toward negative infinity, so 2.9 gives 2 and -2.1 gives -3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object RedondearMenos( Object valor )
		{
			if ( valor == null )
				return 0;
			if ( UserDefinedFieldUtil.IsNumeric( valor.GetType() ) == false )
				return null;

			return Math.Floor(Convert.ToDecimal( valor ));
		}

		/// <summary>
		/// Cuts off digits by subtracting the remainder modulo 10^-decimals. For 3.4567 with 2, the
		/// divisor new decimal(1,0,0,false,2) is 0.01, the remainder is 0.0067 and the result is
		/// 3.45. The remainder keeps the sign of the value, so -3.4567 gives -3.45. A null decimals
		/// argument is replaced by 2 before the value is checked, and a scale above 28 makes the
		/// decimal constructor throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object Truncar( Object valor, Object decimales )
		{
			if ( decimales == null )
				return Truncar( valor, 2 );
			if ( valor == null )
				return 0;
			if (UserDefinedFieldUtil.IsNumeric(valor.GetType()) == false)
				return null;

			int res = Convert.ToInt32( decimales );
			decimal d = Convert.ToDecimal( valor );
			return d - d % new decimal( 1, 0, 0, false, (byte)res );
		}
#endregion

		/// <summary>
		/// Converts the value with Convert.ToDecimal and spells it through NumeroALetra.Letra. A
		/// null value gives the number 0 rather than text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object NumeroLetra( Object valor )
		{
			if ( valor == null )
				return 0;

			return NumeroALetra.Letra( Convert.ToDecimal( valor ) );
		}

		/// <summary>
		/// string.Concat joins the text of each argument, and null elements add nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object Concatenar( params Object[] args )
		{
			return string.Concat(args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object LongitudTexto(Object valor)
		{
			// Counts the characters of the value's ToString text, so "abc" gives 3.
			if (valor == null)
				return 0;
			return valor.ToString().Length;
		}
		/// <summary>
		/// ToLower here and ToUpper in Mayusculas follow the current culture's casing rules.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object Minusculas(Object valor)
		{
			if (valor == null)
				return null;
			return valor.ToString().ToLower();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object Mayusculas(Object valor)
		{
			if (valor == null)
				return null;
			return valor.ToString().ToUpper();
		}
		/// <summary>
		/// Start is zero-based. Substring throws ArgumentOutOfRangeException when start plus length
		/// runs past the end, as with "abc", 1 and 5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object SubCadena( Object cadena, Object start, Object length )
		{
			if ( cadena == null )
				return null;
			return cadena.ToString().Substring( Convert.ToInt32(start), Convert.ToInt32(length) );
		}
		/// <summary>
		/// Any null argument gives null. The replacement is ordinal and covers every occurrence,
		/// and an empty old text makes Replace throw ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object RemplazarTexto(Object cadena, Object oldObj, Object newObj)
		{
			if (cadena == null || oldObj == null || newObj == null)
				return null;
			return cadena.ToString().Replace(oldObj.ToString(), newObj.ToString());
		}

		/// <summary>
		/// Trim removes leading and trailing white space only, so inner spaces stay.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object RemoverEspacios(Object cadena)
		{
			if (cadena == null)
				return null;
			return cadena.ToString().Trim();
		}

		/// <summary>
		/// Returns a bool, or null when either argument is null. StartsWith(string) compares using
		/// the current culture, and so does EndsWith in TerminaCon.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object ComienzaCon(Object cadena,  Object inicia)
		{
			if (cadena == null || inicia == null)
				return null;
			return cadena.ToString().StartsWith(inicia.ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object TerminaCon(Object cadena, Object termina)
		{
			if (cadena == null || termina == null)
				return null;
			return cadena.ToString().EndsWith(termina.ToString());
		}

		/// <summary>
		/// Ahora gives the local date and time, while Hoy gives today's date at midnight.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object Ahora()
		{
			return DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object Hoy()
		{
			return DateTime.Today;
		}

		/// <summary>
		/// Returns a DayOfWeek enum value rather than a number or a name string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object DiaSemana(Object fecha)
		{
			if (fecha == null)
				return null;
			return DateTime.Parse(fecha.ToString()).DayOfWeek;
		}

		/// <summary>
		/// The unit defaults to days and must match in lower case exactly. Days, hours and minutes
		/// take fractions, but years and months go through Convert.ToInt32, which rounds halves to
		/// even, so 2.5 years adds 2. A null amount converts to 0 and leaves the date unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object SumaFecha(Object fecha, Object valor, Object argument)
		{
			if ( fecha == null )
				return null;
			if ( argument == null )
				argument = "days";
			
			if ( argument.ToString() == "days" )
				return DateTime.Parse(fecha.ToString()).AddDays(Convert.ToDouble(valor));
			else if (argument.ToString() == "years")
				return DateTime.Parse(fecha.ToString()).AddYears(Convert.ToInt32(valor));
			else if ( argument.ToString() == "months" )
				return DateTime.Parse(fecha.ToString()).AddMonths(Convert.ToInt32(valor));
			else if ( argument.ToString() == "hours" )
				return DateTime.Parse(fecha.ToString()).AddHours(Convert.ToDouble(valor));
			else if ( argument.ToString() == "minutes" )
				return DateTime.Parse(fecha.ToString()).AddMinutes(Convert.ToDouble(valor));
			else
				throw new InvalidExpressionException("Currently only [days, months, years, hours and minutes] are supported.");
		}

		/// <summary>
		/// Returns one part of the date as an int, and "days" gives the day of the month rather
		/// than a count. A null date or unit gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object ExtraeFecha(Object fecha, Object argument)
		{
			if (fecha == null || argument == null)
				return null;
			else if (argument.ToString() == "days")
				return DateTime.Parse(fecha.ToString()).Day;
			else if (argument.ToString() == "years")
				return DateTime.Parse(fecha.ToString()).Year;
			else if (argument.ToString() == "months")
				return DateTime.Parse(fecha.ToString()).Month;
			else if (argument.ToString() == "hours")
				return DateTime.Parse(fecha.ToString()).Hour;
			else if (argument.ToString() == "minutes")
				return DateTime.Parse(fecha.ToString()).Minute;
			else
				throw new InvalidExpressionException("Currently only [days, months, years, hours and minutes] are supported.");
		}

		/// <summary>
		/// The D format uses the current culture's long date pattern, so the text changes with the
		/// culture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Object FechaALetra(Object fecha)
		{
			if (fecha == null)
				return null;

			return string.Format("{0:D}", DateTime.Parse(fecha.ToString()));
		}
	}
}
