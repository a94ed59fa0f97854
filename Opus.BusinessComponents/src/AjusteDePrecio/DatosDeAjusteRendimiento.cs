/*
 * Row of data for editing a yield: each property is a plain wrapper over its field. The
 * DisplayName attributes from System.ComponentModel supply captions that property-based UIs such
 * as grids can show. The original and modified yields are kept side by side so both can be
 * displayed and compared.
 */
using System.ComponentModel;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessComponents.AjusteDePrecio
{
    public class DatosDeAjusteRendimiento
    {
        private string id;
        private string descripcion;
        private UnidadMedida unidad;
        private decimal rendimiento;
        private decimal rendimientoModificado;

        /// <summary>
        /// Backed by the field id, so the Clave caption and the stored identifier are the same
        /// value.
        /// </summary>
        [DisplayName("Clave")]
        public string Clave
        {
            get { return id; }
            set { id = value; }
        }

        [DisplayName("Descripción")]
        public string Descripcion
        {
            get { return descripcion; }
            set { descripcion = value; }
        }

        [DisplayName("Unidad")]
        public UnidadMedida Unidad
        {
            get { return unidad; }
            set { unidad = value; }
        }

        [DisplayName("Rendimiento original")]
        public decimal Rendimiento
        {
            get { return rendimiento; }
            set { rendimiento = value; }
        }

        /// <summary>
        /// Backed by rendimientoModificado; the original Rendimiento is never changed when this is
        /// set.
        /// </summary>
        [DisplayName("Rendimiento modificado")]
        public decimal RendimientoNuevo
        {
            get { return rendimientoModificado; }
            set { rendimientoModificado = value; }
        }
    }
}
