/*
 * Holds one row of a quantity adjustment: the resource key, description, unit, and the quantity
 * before and after adjustment. DisplayName supplies the captions used when the row is bound to a
 * grid or property view. The quantity service uses this type both for its result rows and for
 * accumulator entries matched by key and original quantity.
 */
using System.ComponentModel;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessComponents.AjusteDePrecio
{
    public class DatosDeAjusteCantidad
    {
        private string clave;
        private string descripcion;
        private UnidadMedida unidad;
        private decimal cantidad;
        private decimal cantidadNueva;
        [DisplayName("Clave")]
        public string Clave
        {
            get
            {
                return clave;
            }
            set
            {
                clave = value;
            }
        }

        [DisplayName("Descripción")]
        public string Descripcion
        {
            get
            {
                return descripcion;
            }
            set
            {
                descripcion = value;
            }
        }
        [DisplayName("Unidad")]
        public UnidadMedida Unidad
        {
            get { return unidad; }
            set { unidad = value; }
        }
        /// <summary>
        /// This is the original quantity; the accumulator lookup compares it with a resource's
        /// current quantity at 5 places.
        /// </summary>
        [DisplayName("Cantidad original")]
        public decimal Cantidad
        {
            get { return cantidad; }
            set { cantidad = value; }
        }
        [DisplayName("Cantidad modificada")]
        public decimal CantidadNueva
        {
            get { return cantidadNueva; }
            set { cantidadNueva = value; }
        }
    }
}
