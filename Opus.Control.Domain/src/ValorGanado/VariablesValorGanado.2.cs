/*
 * Holds one set of earned-value figures for a Tarea at a given period and cut-off date. The class
 * only stores these values and computes none of them, so callers must keep the ratios and
 * variances consistent with BAC, PV, EV and AC.
 */
using System;
using System.Data.SqlTypes;
using JalreRex.Domain;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Domain.ValorGanado
{
    public class VariablesValorGanado: Entity
    {
        public VariablesValorGanado()
        {
        }

        /// <summary>
        /// Binds the figures to their task at construction.
        /// </summary>
        public VariablesValorGanado(Tarea tarea)
        {
            Tarea = tarea;
        }
        

        public Tarea Tarea { get; set; }

        /// <summary>
        /// Periodo and FechaCorte together identify which snapshot these figures belong to.
        /// </summary>
        public int Periodo { get; set; }

        public DateTime FechaCorte { get; set; }

        public decimal BAC { get; set; }

        public decimal PV { get; set; }

        public decimal EV { get; set; }

        public decimal AC { get; set; }

        public decimal SPI { get; set; }

        public decimal CPI { get; set; }

        public decimal CV { get; set; }

        public decimal SV { get; set; }

        public decimal EAC { get; set; }

        public decimal ETC { get; set; }

        public decimal VAC { get; set; }
    }
}
