/*
 * Holds one resource record as plain read/write properties over private fields, with no validation
 * or computed values. Each getter returns its field and each setter overwrites it, so the object
 * carries exactly what a caller assigns, including null strings and unset defaults.
 */
namespace Opus.Control.Domain.Recursos
{
    public class RecursoF5
    {
        private string projectSessionId;
        private string proyecto;
        /// <summary>
        /// Backing field for the public Id property, so the resource number is read and written
        /// through Id rather than a property named after the field.
        /// </summary>
        private int recursoId;
        private string clave;
        private string composicion;
        private string tipo;
        private string descripcion;
        private string unidad;
        /// <summary>
        /// Stays at 0 until assigned, so a record that was never filled reports a zero unit cost
        /// rather than signalling a missing one.
        /// </summary>
        private decimal costoUnitario;
        /// <summary>
        /// Defaults to DateTime.MinValue when never set, so a caller cannot tell "not updated"
        /// apart from a real date without checking for that value.
        /// </summary>
        private System.DateTime ultimaActualizacion;
        private string familia;
        private string subfamilia;
        /// <summary>
        /// Exposed as Checked; it is a plain flag with no logic attached here and starts as false.
        /// </summary>
        private bool check;
        private string proveedor;

        public string ProjectSessionId
        {
            get { return projectSessionId; }
            set { projectSessionId = value; }
        }

        public string Proyecto
        {
            get { return proyecto; }
            set { proyecto = value; }
        }

        public int Id
        {
            get { return recursoId; }
            set { recursoId = value; }
        }

        public string Clave
        {
            get { return clave; }
            set { clave = value; }
        }

        public string Composicion
        {
            get { return composicion; }
            set { composicion = value; }
        }

        public string Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }

        public string Descripcion
        {
            get { return descripcion; }
            set { descripcion = value; }
        }

        public string Unidad
        {
            get { return unidad; }
            set { unidad = value; }
        }

        public decimal CostoUnitario
        {
            get { return costoUnitario; }
            set { costoUnitario = value; }
        }

        public System.DateTime UltimaActualizacion
        {
            get { return ultimaActualizacion; }
            set { ultimaActualizacion = value; }
        }

        public string Familia
        {
            get { return familia; }
            set { familia = value; }
        }

        public string Subfamilia
        {
            get { return subfamilia; }
            set { subfamilia = value; }
        }

        public bool Checked
        {
            get { return check; }
            set { check = value; }
        }

        public string Proveedor
        {
            get { return proveedor; }
            set { proveedor = value; }
        }
    }
}
