/*
 * Holds one record as plain settable properties with no logic. Nothing ties Monto, Montomn or
 * Montome to the quantity or price fields, so callers must keep them consistent.
 */
namespace Opus.Exportador2010.Cms.Domain
{
    public class Tabla5
    {
        public int Prefijo { get; set; }
        public string Nombre { get; set; }
        public int Prefcomp { get; set; }
        public string Compone { get; set; }
        public int Unipor { get; set; }
        public decimal Cantidad { get; set; }
        public decimal Precio { get; set; }
        public decimal Monto { get; set; }
        public decimal Cancconc { get; set; }
        public decimal Preciomn { get; set; }
        public decimal Preciome { get; set; }
        public decimal Montomn { get; set; }
        public decimal Montome { get; set; }
    }
}
