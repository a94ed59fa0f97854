using System;
using DevExpress.Data.Filtering;

namespace Opus.Planet.AdministradorReportes.Services
{
    /// <summary>
    /// Funciones de reporte personalizadas para el reporteador
    /// </summary>
    public class ReportSystemCustomFunctions
    {
        /// <summary>
        /// The static constructor runs once per AppDomain; each registration is guarded by a name
        /// lookup so a function already registered under the same name is not registered twice.
        /// </summary>
        static ReportSystemCustomFunctions()
        {
            // Función que devuelve el valor absoluto de una expresión, si está en negativo devuelve el valor en positivo y viceversa
            if (CriteriaOperator.GetCustomFunction(new AbsolutoFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new AbsolutoFunction());

            // Función que convierte un número a un texto equivalente en el idioma español
            if (CriteriaOperator.GetCustomFunction(new NumeroATextoFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new NumeroATextoFunction());

            // Función que devuelve el valor negativo de una expresión, si está en positivo devuelve el valor en negativo y viceversa
            if (CriteriaOperator.GetCustomFunction(new NegativoFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new NegativoFunction());

            // Función que devuelve el día en entero de una expresión de tipo fecha
            if (CriteriaOperator.GetCustomFunction(new DiaFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new DiaFunction());

            // Función que devuelve el mes en entero de una expresión de tipo fecha
            if (CriteriaOperator.GetCustomFunction(new MesFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new MesFunction());

            // Función que devuelve la fecha y hora en curso 
            if (CriteriaOperator.GetCustomFunction(new AhoraFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new AhoraFunction());

            // Función que devuelve la fecha del día en curso 
            if (CriteriaOperator.GetCustomFunction(new HoyFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new HoyFunction());

            // Función que devuelve el nombre del día de la semana según una expresión de tipo fecha
            if (CriteriaOperator.GetCustomFunction(new DiaSemanaFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new DiaSemanaFunction());

            // Función que devuelve el año según una expresión de tipo fecha
            if (CriteriaOperator.GetCustomFunction(new AnioFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new AnioFunction());

            // Función que convierte una cadena a mayúsculas
            if (CriteriaOperator.GetCustomFunction(new MayusculasFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new MayusculasFunction());

            // Función que convierte una cadena a minúsculas
            if (CriteriaOperator.GetCustomFunction(new MinusculasFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new MinusculasFunction());

            // Función que convierte una cadena a su longitud
            if (CriteriaOperator.GetCustomFunction(new LongitudTextoFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new LongitudTextoFunction());

            // Función que reemplaza texto de una cadena por un nuevo texto
            if (CriteriaOperator.GetCustomFunction(new ReemplazarTextoFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new ReemplazarTextoFunction());

            // Función que devuelve la parte verdadera o falsa según el resultado de una comparación
            if (CriteriaOperator.GetCustomFunction(new SiFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new SiFunction());

            // Función que devuelve el valor de una total redondeado a la cantidad de decimales indicada
            if (CriteriaOperator.GetCustomFunction(new RedondearFunction().Name) == null)
                CriteriaOperator.RegisterCustomFunction(new RedondearFunction());
        }
    }

    /// <summary>
    /// Función Ternaria que devuelve el argumento del resultado verdadero o falso según la evaluación de una condición
    /// </summary>
    public class SiFunction : ICustomFunctionOperatorBrowsable
    {
        public int MinOperandCount => 3;
        public int MaxOperandCount => 3;
        public string Description => string.Empty;
        public FunctionCategory Category => FunctionCategory.Logical;
        public string Name => "Si";

        public object Evaluate(params object[] operands)
        {
            // Only the chosen branch is returned, but both branch operands have already been
            // evaluated by the engine; Convert.ToBoolean treats a null condition as false.
            return Convert.ToBoolean(operands[0]) ? operands[1] : operands[2];
        }

        public bool IsValidOperandCount(int count)
        {
            return count == 3;
        }

        /// <summary>
        /// Only the condition operand has a checked type; operands 1 and 2 take any type, so the
        /// two branches may differ.
        /// </summary>
        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            return operandIndex == 0 ? type == typeof(bool) : operandIndex == 1 || operandIndex == 2;
        }

        public Type ResultType(params Type[] operands)
        {
            // The result is typed as object because the two branches may have different types.
            return typeof(object);
        }
    }

    /// <summary>
    /// Función que reemplaza texto de una cadena por un nuevo texto
    /// </summary>
    public class ReemplazarTextoFunction : ICustomFunctionOperatorBrowsable
    {
        public int MinOperandCount => 3;
        public int MaxOperandCount => 3;
        public string Description => string.Empty;
        public FunctionCategory Category => FunctionCategory.Custom;
        public string Name => "ReemplazarTexto";

        public object Evaluate(params object[] operands)
        {
            // A null source yields an empty string; an empty or null search text leaves the
            // source as it is (String.Replace would throw on it).
            return string.IsNullOrEmpty(Convert.ToString(operands[1])) ? Convert.ToString(operands[0]) : Convert.ToString(operands[0]).Replace(Convert.ToString(operands[1]), Convert.ToString(operands[2]));
        }

        public bool IsValidOperandCount(int count)
        {
            return count == 3;
        }

        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            // All three operands must be strings; numbers have to be converted in the expression
            // before calling.
            return (operandIndex == 0 || operandIndex == 1 || operandIndex == 2) && type == typeof(string);
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(string);
        }
    }

    /// <summary>
    /// Función que obtiene la longitud de una cadena
    /// </summary>
    public class LongitudTextoFunction : ICustomFunctionOperatorBrowsable
    {
        public int MinOperandCount => 1;
        public int MaxOperandCount => 1;
        public string Description => string.Empty;
        public FunctionCategory Category => FunctionCategory.Custom;
        public string Name => "LongitudTexto";

        public object Evaluate(params object[] operands)
        {
            // A null operand becomes an empty string, so its length is 0 rather than an error.
            return Convert.ToString(operands[0]).Length;
        }

        public bool IsValidOperandCount(int count)
        {
            return count == 1;
        }

        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            return operandIndex == 0 && type == typeof(string);
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(int);
        }
    }

    /// <summary>
    /// Función que convierte una cadena a minúsculas.
    /// </summary>
    public class MinusculasFunction : ICustomFunctionOperatorBrowsable
    {
        public int MinOperandCount => 1;
        public int MaxOperandCount => 1;
        public string Description => string.Empty;
        public FunctionCategory Category => FunctionCategory.Custom;
        public string Name => "Minusculas";

        public object Evaluate(params object[] operands)
        {
            // Lowercasing uses the current culture, so the result can differ between machines with
            // different regional settings.
            return Convert.ToString(operands[0]).ToLower();
        }

        public bool IsValidOperandCount(int count)
        {
            return count == 1;
        }

        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            return operandIndex == 0 && type == typeof(string);
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(string);
        }
    }

    /// <summary>
    /// Función que convierte una cadena a mayúsculas.
    /// </summary>
    public class MayusculasFunction : ICustomFunctionOperatorBrowsable
    {
        public int MinOperandCount => 1;
        public int MaxOperandCount => 1;
        public string Description => string.Empty;
        public FunctionCategory Category => FunctionCategory.Custom;
        public string Name => "Mayusculas";

        public object Evaluate(params object[] operands)
        {
            // Uppercasing uses the current culture, so the result can differ between machines with
            // different regional settings.
            return Convert.ToString(operands[0]).ToUpper();
        }

        public bool IsValidOperandCount(int count)
        {
            return count == 1;
        }

        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            return operandIndex == 0 && type == typeof(string);
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(string);
        }
    }

    /// <summary>
    /// Función que devuelve el año en entero de una expresión de tipo fecha.
    /// </summary>
    public class AnioFunction : ICustomFunctionOperatorBrowsable
    {
        public int MinOperandCount => 1;
        public int MaxOperandCount => 1;
        public string Description => string.Empty;
        public FunctionCategory Category => FunctionCategory.DateTime;
        /// <summary>
        /// The name contains "ñ", so expressions must spell it exactly as written here to match.
        /// </summary>
        public string Name => "Año";

        public object Evaluate(params object[] operands)
        {
            // Convert.ToDateTime turns a null operand into DateTime.MinValue, so a missing date
            // yields year 1.
            return Convert.ToDateTime(operands[0]).Year;
        }

        public bool IsValidOperandCount(int count)
        {
            return count == 1;
        }

        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            return operandIndex == 0 && type == typeof(DateTime);
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(int);
        }
    }

    /// <summary>
    /// Función que devuelve el nombre del día de la semana de una expresión de tipo fecha.
    /// </summary>
    public class DiaSemanaFunction : ICustomFunctionOperatorBrowsable
    {
        public int MinOperandCount => 1;
        public int MaxOperandCount => 1;
        public string Description => string.Empty;
        public FunctionCategory Category => FunctionCategory.DateTime;
        public string Name => "DiaSemana";

        public object Evaluate(params object[] operands)
        {
            // The day name comes from the current culture, so a Spanish UI gives Spanish names; a
            // null date becomes DateTime.MinValue, which falls on a Monday.
            return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(Convert.ToDateTime(operands[0]).DayOfWeek);
        }

        public bool IsValidOperandCount(int count)
        {
            return count == 1;
        }

        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            return operandIndex == 0 && type == typeof(DateTime);
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(string);
        }
    }
}
