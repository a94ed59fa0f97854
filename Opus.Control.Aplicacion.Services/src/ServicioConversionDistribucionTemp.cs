using System;
using System.Collections.Generic;
using System.Linq;

namespace Opus.Control.Aplicacion.Services
{
    /// <summary>
    /// Servicio para convertir distribuciones entre diferentes tipos (cantidades, montos, porcentajes)
    /// </summary>
    public class ServicioConversionDistribucionTemp
    {
        /// <summary>
        /// Convierte un diccionario de cantidades a montos
        /// </summary>
        public static IDictionary<DateTime, decimal> ConvertirAMontos(
            IDictionary<DateTime, decimal> iDictionaryCantidades,
            decimal precioUnitario,
            decimal importeRenglon,
            int decimalesPrecio,
            int decimalesCantidades)
        {
            var resultado = new Dictionary<DateTime, decimal>();

            foreach (var item in iDictionaryCantidades)
            {
                decimal cantidad = item.Value;
                decimal importeCalculado = Truncar(precioUnitario * cantidad, decimalesPrecio);
                decimal importeRedondeado = Truncar(importeCalculado, decimalesCantidades);

                resultado.Add(item.Key, importeRedondeado);
            }

            // The last date absorbs the gap between the truncated sum and the line amount, so the
            // result totals exactly importeRenglon.
            CompensarUltimoElemento(resultado, importeRenglon, decimalesCantidades);

            return resultado;
        }

        /// <summary>
        /// Convierte un diccionario de valores (cantidades, montos o MO) a porcentajes (do Explosiones - NO NECESITA NINGÚN PARÁMETRO DE CLASE)
        /// </summary>
        public static IDictionary<DateTime, decimal> ConvertirAPorcentajes(
            IDictionary<DateTime, decimal> iDictionaryValores,
            decimal valorTotalProgramado,
            int decimalesPorcentaje)
        {
            var resultado = new Dictionary<DateTime, decimal>();

            foreach (var item in iDictionaryValores)
            {
                decimal valor = item.Value;
                // A zero valorTotalProgramado throws DivideByZeroException; amounts are not
                // checked first.
                decimal porcentajeCalculado = Truncar(((valor / valorTotalProgramado) * 100), decimalesPorcentaje);
                resultado.Add(item.Key, porcentajeCalculado);
            }

            // Forces the percentages to sum to 100, e.g. 33.33 three times gives a last entry of
            // 33.34.
            CompensarUltimoElemento(resultado, 100, decimalesPorcentaje);

            return resultado;
        }

        /// <summary>
        /// Convierte un diccionario de importes a porcentajes (conversión sobre total pero basándose en el precio unitario - no en el importe total - para asegurar 100%) (do EntregaVenta)
        /// </summary>
        public static IDictionary<DateTime, decimal> ConvertirAPorcentajesSobreTotal(
            IDictionary<DateTime, decimal> iDictionaryImportes,
            decimal importeTotal,
            decimal precioUnitario,
            int decimalesPorcentaje)
        {
            var resultado = new Dictionary<DateTime, decimal>();

            foreach (var item in iDictionaryImportes)
            {
                decimal importe = item.Value;
                decimal porcentajeCalculado = Truncar(
                    (
                        (
                            importe * 100
                        ) / importeTotal
                    ),
                    decimalesPorcentaje
                );
                resultado.Add(item.Key, porcentajeCalculado);
            }

            // The target is precioUnitario times 100, not 100, so the total equals 100 only when
            // precioUnitario is 1.
            CompensarUltimoElemento(resultado, ((precioUnitario * 100)), decimalesPorcentaje);

            return resultado;
        }

        /// <summary>
        /// Convierte un diccionario de importes a cantidades
        /// </summary>
        public static IDictionary<DateTime, decimal> ConvertirCantidades(
            IDictionary<DateTime, decimal> iDictionary,
            decimal cantidadExplotada,
            decimal cantidadProgramada,
            int decimalesCantidad)
        {
            var resultado = new Dictionary<DateTime, decimal>();

            foreach (var item in iDictionary)
            {
                decimal cantidadCalculada = Truncar(item.Value, decimalesCantidad);
                resultado.Add(item.Key, cantidadCalculada);
            }

            // cantidadExplotada is not used; only cantidadProgramada sets the total the last date
            // is adjusted to.
            CompensarUltimoElemento(resultado, cantidadProgramada, decimalesCantidad);

            return resultado;
        }

        /// <summary>
        /// Compensa el último elemento de un conjunto para que la suma sea exacta
        /// </summary>
        private static void CompensarUltimoElemento(
            Dictionary<DateTime, decimal> resultado,
            decimal cantidadProgramada,
            int decimales)
        {
            if (resultado.Count == 0)
            {
                return;
            }

            // Which entry counts as last follows the dictionary's enumeration order, not the
            // latest date.
            var listKvp = resultado.ToList();
            var ultimoKvp = listKvp[listKvp.Count - 1];

            decimal sumaParcial = listKvp.Sum(kvp => kvp.Value);
            decimal diferencia = cantidadProgramada - sumaParcial;

            if (diferencia != 0)
            {
                // The adjusted value is truncated again, so the total is exact only when the
                // target itself has no more than the given decimals.
                resultado[ultimoKvp.Key] = Truncar(ultimoKvp.Value + diferencia, decimales);
            }
        }

        /// <summary>
        /// Convierte a distribución de personas (Distribución Personal) (NO NECESITA NINGÚN PARÁMETRO DE CLASE)
        /// </summary>
        public static object ConvertirANumeroPersonas(
            IDictionary<DateTime, decimal> iDictionary,
            decimal personas)
        {
            var resultado = new Dictionary<DateTime, decimal>();

            foreach (var item in iDictionary)
            {
                // Each value is divided by 8 and truncated to two decimals, e.g. 20 becomes 2.5.
                decimal valorCalculado = Truncar(item.Value / 8, 2);
                // Every date gets at least 0.01, so dates with little or no value still show a
                // headcount; the last date then compensates.
                if (valorCalculado < (decimal)0.01)
                {
                    valorCalculado = (decimal)0.01;
                }
                resultado.Add(item.Key, valorCalculado);
            }

            CompensarUltimoElemento(resultado, personas, 2);

            return resultado;
        }

        /// <summary>
        /// Trunca un número a los decimales especificados
        /// </summary>
        private static decimal Truncar(decimal numero, int decimales)
        {
            // Math.Pow works in double before the cast, so this suits small non-negative decimal
            // counts.
            decimal factor = (decimal)Math.Pow(10, decimales);
            // Truncate cuts toward zero, so negative values move up, e.g. -1.239 with 2 decimals
            // gives -1.23.
            return Math.Truncate(numero * factor) / factor;
        }
    }
}
