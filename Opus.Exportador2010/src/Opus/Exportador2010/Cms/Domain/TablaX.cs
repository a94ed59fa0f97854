/*
 * Plain data holder with an empty constructor and settable numeric, text and flag properties.
 * Nothing here derives Monto from Cantidad and Precio, so each value is whatever the caller
 * assigns.
 */
namespace Opus.Exportador2010.Cms.Domain
{
    public partial class TablaX
    {
        public TablaX()
        {
        }
        public int Prefijo { get; set; }
        public string Nombre { get; set; }
        public string Claveusuar { get; set; }
        public decimal Unipor { get; set; }
        public decimal Cantidad { get; set; }
        public decimal Precio { get; set; }
        public decimal Monto { get; set; }
        public string Estotal { get; set; }
        public string Exp_grupo { get; set; }
        public decimal Peso { get; set; }
        /// <summary>
        /// When left unassigned, Ajusta stays false and every decimal stays zero.
        /// </summary>
        public bool Ajusta { get; set; }
        /// <summary>
        /// Monto_sinaj is kept beside Monto, presumably the amount before the Ajusta adjustment.
        /// </summary>
        public decimal Monto_sinaj { get; set; }
    }
}
