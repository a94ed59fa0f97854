using System;
using DevExpress.Data.Filtering;
using JalreRex.Commons.CommonFunctions;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Services
{
    /// <summary>
    /// Función que convierte un número a su expresión en letra según la moneda, el sufijo y la cantidad de decimales
    /// que definen las clases derivadas; opcionalmente recibe dos indicadores adicionales de formato.
    /// Se necesita heredar y sobrecargar las propiedades para especificar la función correspondiente a cada país.
    /// </summary>
    public abstract class LetraMonedaFunction : ICustomFunctionOperatorBrowsable
    {
        public abstract string Moneda { get; }

        public abstract string Sufijo { get; }

        public abstract int Decimales { get; }

        public abstract string Name { get; }

        public abstract string Description { get; }

        public Type ResultType(params Type[] operands)
        {
            return typeof(string);
        }

        public object Evaluate(params object[] operands)
        {
            // Convert.ToString turns a null amount into an empty string, so the number-to-words
            // conversion receives text rather than null.
            var cantidad = Convert.ToString(operands[0]);

            // The first flag defaults to false when only the amount is passed; the second defaults
            // to true when fewer than three operands are given, so omitting it differs from
            // passing a false string.
            return NumeroALetraFunction.NumeroLetra(cantidad, Moneda, Sufijo, Decimales,
                operands.Length >= 2 && UtilsReporting.ConvierteCadenaABoolean(Convert.ToString(operands[1])),
                operands.Length < 3 || UtilsReporting.ConvierteCadenaABoolean(Convert.ToString(operands[2])));
        }

        public bool IsValidOperandCount(int count)
        {
            return count >= MinOperandCount && count <= MaxOperandCount;
        }

        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            // The amount must be numeric; int, double and decimal are also accepted as nullable,
            // but the other numeric types are not.
            if (operandIndex == 0)
            {
                return type == typeof(decimal) || type == typeof(double) ||
                       type == typeof(byte) || type == typeof(sbyte) ||
                       type == typeof(uint) || type == typeof(ulong) || type == typeof(ushort) ||
                       type == typeof(short) || type == typeof(float) || type == typeof(long) ||
                       type == typeof(int) || type == typeof(int?) || type == typeof(double?) || type == typeof(decimal?);
            }
            // Operands 1 and 2 are the two format flags and must be passed as text, not as boolean
            // expressions.
            return (operandIndex == 1 || operandIndex == 2) && type == typeof(string);
        }

        public int MinOperandCount => 1;

        public int MaxOperandCount => 3;

        public FunctionCategory Category => FunctionCategory.Custom;
    }
}
