/*
 * Defines DevExpress criteria functions for reports and registers them with CriteriaOperator so
 * that report expressions can call them by name. The static constructor of ReportCustomFunctions
 * does the registration, once per process, the first time an instance is created. Letra hands its
 * six operands to NumeroALetraFunction.NumeroLetra. AgrupadorDeWBS looks up entities in a static
 * dictionary that callers must fill through ListaAgrupadores before reports evaluate it.
 * InfoPagina, Suma and ASuma declare their names, operand rules and result types for the
 * expression editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using JalreRex.Commons.CommonFunctions;
using JalreRex.Commons.Data.Programacion;

namespace JalreRex.Commons.Services.Reporting.Custom
{
	/// <summary>
	/// The class has no members besides its static constructor, so creating an instance is the only
	/// way to run the registration.
	/// </summary>
	public class ReportCustomFunctions
	{
		/// <summary>
		/// Each function is looked up by its Name before it is registered, so a name that is
		/// already registered is skipped rather than registered a second time.
		/// </summary>
		static ReportCustomFunctions() {
            if (CriteriaOperator.GetCustomFunction(new LetraFunction().Name) == null) {
				CriteriaOperator.RegisterCustomFunction(new LetraFunction());
			}
			if (CriteriaOperator.GetCustomFunction(new AgrupadorDeWBSFunction().Name) == null) {
				CriteriaOperator.RegisterCustomFunction(new AgrupadorDeWBSFunction());
			}
			if (CriteriaOperator.GetCustomFunction(new PageFunction().Name) == null) {
				CriteriaOperator.RegisterCustomFunction(new PageFunction());
			}
			if (CriteriaOperator.GetCustomFunction(new SumaFunction().Name) == null) {
				CriteriaOperator.RegisterCustomFunction(new SumaFunction());
			}
			if (CriteriaOperator.GetCustomFunction(new ASumaFunction().Name) == null) {
				CriteriaOperator.RegisterCustomFunction(new ASumaFunction());
			}
			if (CriteriaOperator.GetCustomFunction(new SumaYASumaHFunction().Name) == null) {
				CriteriaOperator.RegisterCustomFunction(new SumaYASumaHFunction());
			}
			if (CriteriaOperator.GetCustomFunction(new ASumaYASumaHFunction().Name) == null) {
				CriteriaOperator.RegisterCustomFunction(new ASumaYASumaHFunction());
			}
			if (CriteriaOperator.GetCustomFunction(new RedondeaFunction().Name) == null) {
				CriteriaOperator.RegisterCustomFunction(new RedondeaFunction());
			}
		}
    }

	#region Funciones de negocio
    /// <summary>
    /// Operand order is fixed: amount, currency name, suffix, decimals, and two flag strings.
    /// </summary>
    public class LetraFunction : ICustomFunctionOperatorBrowsable
    {
        #region ICustomFunctionOperator Members
        public Type ResultType(params Type[] operands) {
            return typeof(string);
        }
        /// <summary>
        /// The amount is passed on as text, not as a number. The decimals operand goes through
        /// Convert.ToInt16, which throws OverflowException outside -32768 to 32767. Both flags are
        /// read as strings and turned into booleans by UtilsReporting.ConvierteCadenaABoolean.
        /// </summary>
        public object Evaluate(params object[] operands) {
			return NumeroALetraFunction.NumeroLetra(Convert.ToString(operands[0]),
				Convert.ToString(operands[1]), Convert.ToString(operands[2]), 
				Convert.ToInt16(operands[3]), UtilsReporting.ConvierteCadenaABoolean(Convert.ToString(operands[4])),
				UtilsReporting.ConvierteCadenaABoolean(Convert.ToString(operands[5])));
        }
        public string Name {
            get { return "Letra"; }
        }
        public bool IsValidOperandCount(int count) {
			return count == 6;
        }
        public bool IsValidOperandType(int operandIndex, int operandCount, Type type) {
			// Only indexes 0 and 3 accept numbers. Among nullable types, only double, decimal and
			// int are accepted, so an int? operand passes but a long? operand is rejected.
			if (operandIndex == 0 || operandIndex == 3)
				return (type == typeof(sbyte) || type == typeof(byte) ||
					type == typeof(Int16) || type == typeof(UInt16) ||
					type == typeof(Int32) || type == typeof(UInt32) ||
					type == typeof(Int64) || type == typeof(UInt64) ||
					type == typeof(Single) || type == typeof(decimal) ||
					type == typeof(double) || type == typeof(Nullable<double>) ||
					type == typeof(Nullable<decimal>) || type == typeof(Nullable<int>));
			if (operandIndex == 1 || operandIndex == 2)
				return type == typeof(string);
			if (operandIndex == 4 || operandIndex == 5)
				return type == typeof(string);
			// Any index outside 0 to 5 is rejected.
			return false;
        }
        public int MinOperandCount { get { return 6; } }
        public int MaxOperandCount { get { return 6; } }
        public string Description {
            get { return "Letra(Cantidad:Número, NombreMoneda:Cadena, Sufijo:Cadena, " +
			 	"Decimales:Número, DecimalesEnLetra:'S'/'N', EnMayusculas:'S'/'N': " +
			 	"Convierte una cantidad a su representación en letra de acuerdo a los parámetros proporcionados"; }
        }
        public FunctionCategory Category { get { return FunctionCategory.Text; } }
        #endregion
    }

    public class AgrupadorDeWBSFunction : ICustomFunctionOperatorBrowsable
    {
		/// <summary>
		/// The dictionary is static, so every instance and every report in the process shares one
		/// set of entities, keyed by their WBS string with the default case-sensitive comparer.
		/// </summary>
		private static Dictionary<string, IWBSReportableEntity> agrupadores = new Dictionary<string, IWBSReportableEntity>();
        #region ICustomFunctionOperator Members
        public Type ResultType(params Type[] operands) {
			return typeof(IWBSReportableEntity);
        }
		/// <summary>
		/// The setter replaces the whole set. It clears the dictionary first, so a duplicate WBS
		/// (ArgumentException from Add) or a null WBS (ArgumentNullException) leaves only the
		/// entities added before the failure. A null list throws when the foreach starts, after the
		/// dictionary has already been cleared.
		/// </summary>
		public static List<IWBSReportableEntity> ListaAgrupadores {
			set {
				agrupadores.Clear();
				foreach (var u in value) {				
					agrupadores.Add(u.WBS, u);
				}
			}
		}
        public object Evaluate(params object[] operands) {
			if (agrupadores == null)
				return "Para usar AgrupadorDeWBS debe proporcionar la lista de agrupadores. La funcion " +
					"AgrupadorDeNivel solo se puede usar en reportes jerarquicos";
			// Convert.ToString turns a null operand into an empty string, so the lookup still runs
			// and finds whatever entity has an empty WBS.
			var wbs = Convert.ToString(operands[0]);
			// An unknown WBS yields null instead of throwing. For example, with entities "1" and
			// "1.2" loaded, AgrupadorDeWBS('1.3') evaluates to null.
			if (!agrupadores.ContainsKey(wbs))
				return null;
			return agrupadores[wbs];
        }
        public string Name {
            get { return "AgrupadorDeWBS"; }
        }
        public bool IsValidOperandCount(int count) {
            return count == 1;
        }
        public bool IsValidOperandType(int operandIndex, int operandCount, Type type) {
			// The index is ignored, so the single allowed operand must be a string.
			return type == typeof(string);
        }
        public int MinOperandCount { get { return 1; } }
        public int MaxOperandCount { get { return 1; } }
        public string Description {
            get { return "AgrupadorDeWBS(wbs:Cadena)" + Environment.NewLine +
				"Encuentra el agrupador con WBS = wbs"; }
        }
        public FunctionCategory Category { get { return FunctionCategory.All; } }
        #endregion
    }
	#endregion
   
	#region Funciones de impresion
    public class PageFunction : ICustomFunctionOperatorBrowsable
    {
        #region ICustomFunctionOperator Members
        public Type ResultType(params Type[] operands) {
            return typeof(string);
        }
        public object Evaluate(params object[] operands) {
			return "";
        }
        public string Name {
            get { return "InfoPagina"; }
        }
        /// <summary>
        /// Accepts zero operands or one; MinOperandCount and MaxOperandCount report the same range
        /// to the editor.
        /// </summary>
        public bool IsValidOperandCount(int count) {
			return count <= 1;
        }
        public bool IsValidOperandType(int operandIndex, int operandCount, Type type) {
			// Only index 0 can hold an operand, and it must be a string.
			return operandIndex == 0 && type == typeof(string);
        }
        public int MinOperandCount { get { return 0; } }
        public int MaxOperandCount { get { return 1; } }
        public string Description {
            get { return "InfoPagina(formato:Cadena): Imprime la información de la página con el formato especificado"; }
        }
        public FunctionCategory Category {
            get { return FunctionCategory.Text; }
        }
        #endregion
    }

	public class SumaFunction : ICustomFunctionOperatorBrowsable
	{
		#region ICustomFunctionOperator Members
		/// <summary>
		/// The result type copies the first operand's type, so Suma over a decimal field is typed
		/// decimal. With no operands the type falls back to double.
		/// </summary>
		public Type ResultType(params Type[] operands) {
			if (operands.Any())
				return operands[0];
			return typeof(double);
		}
		public object Evaluate(params object[] operands) {
			return 0.0;
		}
		public string Name {
			get { return "Suma"; }
		}
		public bool IsValidOperandCount(int count) {
			return count == 1;
		}
		/// <summary>
		/// The index is ignored, so the single operand may be any listed numeric type, including
		/// nullable double, decimal or int.
		/// </summary>
		public bool IsValidOperandType(int operandIndex, int operandCount, Type type) {
			return (type == typeof(sbyte) || type == typeof(byte) ||
				type == typeof(Int16) || type == typeof(UInt16) ||
				type == typeof(Int32) || type == typeof(UInt32) ||
				type == typeof(Int64) || type == typeof(UInt64) ||
				type == typeof(Single) || type == typeof(decimal) ||
				type == typeof(double) || type == typeof(Nullable<double>) ||
				type == typeof(Nullable<decimal>) || type == typeof(Nullable<int>));
		}
		public int MinOperandCount { get { return 1; } }
		public int MaxOperandCount { get { return 1; } }
		public string Description {
			get { return "Suma(Dato:Número): Cálcula la suma del DatoNumérico en la banda"; }
		}
		public FunctionCategory Category { get { return FunctionCategory.Math; } }
		#endregion
	}


	/// <summary>
	/// Mirrors SumaFunction in result type, operand count and accepted types; it differs only in
	/// its name and description.
	/// </summary>
	public class ASumaFunction : ICustomFunctionOperatorBrowsable
	{
		#region ICustomFunctionOperator Members
		/// <summary>
		/// As with Suma, the result is typed after the first operand, or as double when there are
		/// none.
		/// </summary>
		public Type ResultType(params Type[] operands) {
			if (operands.Any())
				return operands[0];
			return typeof(double);
		}
		public object Evaluate(params object[] operands) {
			return 0.0;
		}
		public string Name {
			get { return "ASuma"; }
		}
		public bool IsValidOperandCount(int count) {
			return count == 1;
		}
		public bool IsValidOperandType(int operandIndex, int operandCount, Type type) {
			return (type == typeof(sbyte) || type == typeof(byte) ||
				type == typeof(Int16) || type == typeof(UInt16) ||
				type == typeof(Int32) || type == typeof(UInt32) ||
				type == typeof(Int64) || type == typeof(UInt64) ||
				type == typeof(Single) || type == typeof(decimal) ||
				type == typeof(double) || type == typeof(Nullable<double>) ||
				type == typeof(Nullable<decimal>) || type == typeof(Nullable<int>));
		}
		public int MinOperandCount { get { return 1; } }
		public int MaxOperandCount { get { return 1; } }
		public string Description {
			get { return "ASuma(Dato:Número: Cálcula la suma acumulada del DatoNumérico en la banda"; }
		}
		public FunctionCategory Category { get { return FunctionCategory.Math; } }
		#endregion
	}
	#endregion
}
