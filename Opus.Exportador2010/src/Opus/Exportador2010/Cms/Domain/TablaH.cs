/*
 * Mutable data holder of sixteen public auto-properties (one string, one DateTime, thirteen
 * decimals and one int), filled after construction.
 */
using System;

namespace Opus.Exportador2010.Cms.Domain
{
    public class TablaH
    {
        public string Nombre { get; set; }
        public decimal Nprecio { get; set; }
        /// <summary>
        /// Not nullable, so an unassigned value reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Nfecha { get; set; }
        public decimal Punitmn { get; set; }
        public decimal Punitme { get; set; }
        public decimal BasePriceMn { get; set; }
        public decimal ValueA { get; set; }
        public decimal ValueB { get; set; }
        public decimal ValueC { get; set; }
        public decimal Npbaseme { get; set; }
        public decimal ValueD { get; set; }
        public decimal ValueE { get; set; }
        public decimal ValueF { get; set; }
        public decimal Ntotalmn { get; set; }
        public decimal Punit { get; set; }
        public int Nnumesc { get; set; }

        /// <summary>
        /// Sets nothing, so Nombre stays null and every numeric property starts at zero.
        /// </summary>
        public TablaH()
        {
        }
    }

}
