/*
 * Turns per-date distributions into amounts, fractions of a total, truncated quantities or a fixed
 * headcount, each returned as a new dictionary with the same keys. The amount and quantity
 * conversions then pass their result to CompensarUltimoElemento, which recomputes the last entry
 * so that the values add up to the given total and absorb any rounding or truncation difference.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalreRex.Commons.Services
{
    public class ServicioConversionDistribucion
    {
        public static IDictionary<DateTime, decimal> ConvertirAMontos(IDictionary<DateTime, decimal> iDictionaryCantidades, decimal precioUnitario, decimal importeRenglon, int decimalesPrecio, int decimalesCantidades)
        {
            var resultado = new Dictionary<DateTime, decimal>(iDictionaryCantidades.Count);
            // Each quantity is multiplied by the unit price and rounded to decimalesPrecio. For
            // example, 3 × 1.255 with 2 decimals gives 3.765, which Math.Round on a decimal rounds
            // half-to-even to 3.76.
            iDictionaryCantidades.ToList().ForEach((item) => resultado.Add(item.Key, Math.Round(item.Value * precioUnitario, decimalesPrecio)));
            // The amount just computed for the last key is discarded and replaced by
            // importeRenglon minus the rounded amounts before it.
            CompensarUltimoElemento(resultado, importeRenglon, decimalesPrecio);
            return resultado;
        }

        public static IDictionary<DateTime, decimal> ConvertirAPorcentajes(IDictionary<DateTime, decimal> iDictionaryValores, decimal valorTotalProgramado, int decimalesPorcentaje)
        {
            var resultado = new Dictionary<DateTime, decimal>(iDictionaryValores.Count);
            iDictionaryValores.ToList().ForEach((item) =>
                                                {
                                                    decimal porcentaje = 0;
                                                    // A zero total gives 0 for every date instead of
                                                    // throwing DivideByZeroException. The value is a
                                                    // fraction, so 25 out of 100 gives 0.25, not 25.
                                                    if (valorTotalProgramado != 0)
                                                    {
                                                        porcentaje = item.Value / valorTotalProgramado;
                                                    }
                                                    resultado.Add(item.Key, porcentaje);
                                                });
            return resultado;
        }

        public static IDictionary<DateTime, decimal> ConvertirAPorcentajesSobreTotal(IDictionary<DateTime, decimal> iDictionaryImportes, decimal importeTotal, decimal porcentajeRenglon, int decimalesPorcentaje)
        {
            var resultado = new Dictionary<DateTime, decimal>(iDictionaryImportes.Count);
            iDictionaryImportes.ToList().ForEach((item) =>
                                                 {
                                                     decimal porcentaje = 0;
                                                     // This uses the same guard as ConvertirAPorcentajes,
                                                     // so a zero importeTotal maps every date to 0.
                                                     if (importeTotal != 0)
                                                     {
                                                         porcentaje = item.Value / importeTotal;
                                                     }
                                                     resultado.Add(item.Key, porcentaje);
                                                 });
            return resultado;
        }

        public static IDictionary<DateTime, decimal> ConvertirCantidades(IDictionary<DateTime, decimal> iDictionary, decimal precioUnitario, decimal cantidadProgramada, int decimalesCantidad)
        {
            var resultado = new Dictionary<DateTime, decimal>(iDictionary.Count);
            // Truncation toward zero only shrinks each magnitude, so the shortfall lands on the
            // last entry, which is recomputed to 6 decimals against cantidadProgramada.
            iDictionary.ToList().ForEach((item) => resultado.Add(item.Key, Truncar(item.Value, decimalesCantidad)));
            CompensarUltimoElemento(resultado, cantidadProgramada, 6);
            return resultado;
        }

        /// <summary>
        /// Works on the dictionary's last entry in enumeration order. For example, with a target of
        /// 10 and entries 3.33, 3.33, 3.33, the others sum to 6.66 and the last becomes 3.34. An
        /// empty dictionary is left unchanged.
        /// </summary>
        private static void CompensarUltimoElemento(Dictionary<DateTime, decimal> resultado, decimal cantidadProgramada, int decimales)
        {
            if (resultado.Count > 0)
            {
                var elementoFinal = resultado.Last();
                resultado.Remove(elementoFinal.Key);
                var diferencia = resultado.Sum(a => a.Value);
                var diferenciaCalculada = Math.Round(cantidadProgramada - diferencia, decimales);
                // With a positive target the last entry is not allowed to go negative. If the
                // earlier entries already exceed the target, it becomes 0 and the total stays
                // above the target.
                if (cantidadProgramada > 0 && diferenciaCalculada < 0)
                {
                    diferenciaCalculada = 0;
                }
                resultado.Add(elementoFinal.Key, diferenciaCalculada);
            }
        }

        public static object ConvertirANumeroPersonas(IDictionary<DateTime, decimal> iDictionary, decimal personas)
        {
            var resultado = new Dictionary<DateTime, decimal>(iDictionary.Count);
            // Every date gets the same headcount; the incoming values only supply the keys.
            iDictionary.ToList().ForEach((item) => resultado.Add(item.Key, personas));

            return resultado;
        }

        private static decimal Truncar(decimal numero, int decimales)
        {
            decimal ajuste = Convert.ToDecimal(Math.Pow(10, decimales));
            // Floor for positive numbers and Ceiling otherwise both cut toward zero. With 2
            // decimals the factor is 100, so 2.567 becomes 2.56 and -2.567 becomes -2.56.
            if (numero > 0)
            {
                numero = Math.Floor(numero * ajuste) / ajuste;
            }
            else
            {
                numero = Math.Ceiling(numero * ajuste) / ajuste;
            }
            return numero;
        }
    }
}
