/*
 * Holds a project's display settings for numbers, which are the decimal counts for costs, matrix
 * quantities, percentages, execution-plan quantities and other quantities, plus a currency symbol
 * and a tax name and rate. The setter of each decimal count checks the value with
 * EsNumeroDeDecimalesValido and throws ArgumentException when it is out of range. The Formato
 * properties turn those counts into .NET standard numeric format strings. GeneraFormatoDeDespliege
 * builds a custom format string from a base pattern instead.
 */
using System;
using System.Text;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    public class ConfiguracionCalculos
    {
        private int costos;

        private int cantidadesEnMatrices;

        private int porcentajes;

        private int cantidadesEnPresupuesto;

        private int otrasCantidades;

        private string simboloMoneda;

        private string nombreImpuesto;

        private decimal porcentajeImpuesto;

        public virtual string NombreImpuesto
        {
            get { return nombreImpuesto; }
            // Any string, including null, is stored unchanged.
            set
            {
                nombreImpuesto = value;
            }
        }

        public virtual decimal PorcentajeImpuesto
        {
            get { return porcentajeImpuesto; }
            set
            {
                porcentajeImpuesto = value;
            }
        }

        public virtual string SimboloDeMoneda
        {
            get { return simboloMoneda; }
            set { simboloMoneda = value; }
        }

        /// <summary>
        /// The value is validated before it is stored, so a rejected value leaves the previous
        /// count in place.
        /// </summary>
        public virtual int Costos
        {
            get { return costos; }
            set
            {
                if (!EsNumeroDeDecimalesValido(value))
                {
                    throw new ArgumentException("La cantidad de decimales debe ser mayor a 0 y menor que 6.");
                }
                costos = value;
            }
        }

        public virtual int CantidadesEnMatrices
        {
            get { return cantidadesEnMatrices; }
            set
            {
                if (!EsNumeroDeDecimalesValido(value))
                {
                    throw new ArgumentException("La cantidad de decimales debe ser mayor a 0 y menor que 6.");
                }
                cantidadesEnMatrices = value;
            }
        }

        public virtual int Porcentajes
        {
            get { return porcentajes; }
            set
            {
                if (!EsNumeroDeDecimalesValido(value))
                {
                    throw new ArgumentException("La cantidad de decimales debe ser mayor a 0 y menor que 6.");
                }
                porcentajes = value;
            }
        }

        public virtual int CantidadesEnPlanDeEjecucion
        {
            get { return cantidadesEnPresupuesto; }
            set
            {
                if (!EsNumeroDeDecimalesValido(value))
                {
                    throw new ArgumentException("La cantidad de decimales debe ser mayor a 0 y menor que 6.");
                }
                cantidadesEnPresupuesto = value;
            }
        }

        public virtual int OtrasCantidades
        {
            get { return otrasCantidades; }
            set
            {
                if (!EsNumeroDeDecimalesValido(value))
                {
                    throw new ArgumentException("La cantidad de decimales debe ser mayor a 0 y menor que 6.");
                }
                otrasCantidades = value;
            }
        }

        public virtual string FormatoCostos
        {
            // With Costos = 2 this yields "n2", a number with group separators and two decimals.
            get { return string.Format("n{0}", Costos); }
        }

        public virtual string FormatoCantidadesEnMatrices
        {
            get { return string.Format("n{0}", CantidadesEnMatrices); }
        }

        public virtual string FormatoPorcentajes
        {
            // With Porcentajes = 2 this yields "P2", which multiplies the value by 100, so a
            // stored 0.15 is shown as 15.00 with a percent sign.
            get { return string.Format("P{0}", Porcentajes); }
        }

        public virtual string FormatoCantidadesEnPlanDeEjecucion
        {
            get { return string.Format("n{0}", CantidadesEnPlanDeEjecucion); }
        }

        public virtual string FormatoOtrasCantidades
        {
            get { return string.Format("n{0}", OtrasCantidades); }
        }

        /// <param name="numDecimales">The number decimals.</param>
        /// <param name="formatoBase">The base format.</param>
        /// <returns>
        /// The format.
        /// </returns>
        public string GeneraFormatoDeDespliege(int numDecimales, string formatoBase, bool currencyFormat)
        {
            // The currency variant adds group separators; both variants end with the decimal point
            // so the zeros appended below become the fraction digits.
            var formato = currencyFormat ? "#,#0." : "#0.";
            StringBuilder formatoAUtilizar;
            if (string.IsNullOrEmpty(formatoBase))
            {
                formatoAUtilizar = new StringBuilder(formato);
            }
            else if (formatoBase.LastIndexOf(".", StringComparison.Ordinal) > -1)
            {
                formatoAUtilizar = new StringBuilder(formatoBase.Substring(0, formatoBase.LastIndexOf(".", StringComparison.Ordinal) + 1));
            }
            else
            {
                // A base without a dot, such as "#0", gets one appended before the zeros, so two
                // decimals give "#0.00".
                formatoAUtilizar = new StringBuilder(formatoBase);
                formatoAUtilizar.Append('.');
            }

            // When numDecimales is 0 nothing is appended and the result ends in a bare dot. A
            // negative count makes StringBuilder throw ArgumentOutOfRangeException.
            formatoAUtilizar.Append('0', numDecimales);
            return formatoAUtilizar.ToString();
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        public virtual ConfiguracionCalculos Clonar()
        {
            // The values are copied through the public setters, so the five decimal counts are
            // validated again in the new instance.
            return new ConfiguracionCalculos
            {
                NombreImpuesto = NombreImpuesto,
                PorcentajeImpuesto = PorcentajeImpuesto,
                Costos = Costos,
                CantidadesEnMatrices = CantidadesEnMatrices,
                Porcentajes = Porcentajes,
                CantidadesEnPlanDeEjecucion = CantidadesEnPlanDeEjecucion,
                OtrasCantidades = OtrasCantidades
            };
        }

        /// <summary>
        /// Es número de decimales válido.
        /// </summary>
        /// <param name="value">The value.</param>
        private bool EsNumeroDeDecimalesValido(int value)
        {
            // Accepts every count from 0 through 6 inclusive.
            return value >= 0 && value < 7;
        }

        /// <summary>
        /// These defaults apply before any setter runs, so they are not validated.
        /// PorcentajeImpuesto keeps decimal's default of zero.
        /// </summary>
        public ConfiguracionCalculos()
        {
            costos = 2;
            cantidadesEnMatrices = 5;
            porcentajes = 2;
            cantidadesEnPresupuesto = 2;
            otrasCantidades = 2;
            simboloMoneda = string.Empty;
            nombreImpuesto = "IVA";
        }
    }
}
