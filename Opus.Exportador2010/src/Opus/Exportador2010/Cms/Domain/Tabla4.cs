/*
 * Holds one record's values as settable properties with no logic or validation. Unset strings stay
 * null, unset dates stay DateTime.MinValue, and numbers stay zero.
 */
using System;

namespace Opus.Exportador2010.Cms.Domain
{
    public class Tabla4
    {
        public int Prefijo { get; set; }
        public string Nombre { get; set; }
        public DateTime Fini { get; set; }
        public DateTime Fter { get; set; }
        public int Hini { get; set; }
        public int Hter { get; set; }
        /// <summary>
        /// Typed as object, so it can hold a value of any type or null. Readers must check its
        /// runtime type before use.
        /// </summary>
        public object Discan { get; set; }
        public decimal Cantidad { get; set; }
        public decimal Precio { get; set; }
        public int Unipor { get; set; }
        public decimal Monto { get; set; }
        public decimal Rendimie { get; set; }
        public int Padre { get; set; }
        public int Grupo { get; set; }
        public string Dondeusado { get; set; }
        public string Ajusta { get; set; }
        public int Mini { get; set; }
        public int Sini { get; set; }
        public int Mter { get; set; }
        public int Ster { get; set; }
        public decimal Diastrab { get; set; }
    }
}
