/*
 * Flattens resource matrix data into one display row. The identifying fields (key, description,
 * type text, unit, composition) describe the matrix's parent resource, and the numeric fields come
 * from a component. A row can be built from an existing component, from a CostoHorario alone with
 * no component, or through Crear, which first builds a new component that puts a consumed resource
 * into a fresh matrix of a CostoHorario.
 */
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using System.Globalization;

namespace Opus.BusinessDomain.Services
{
    public class MatrizRow
    {
        private readonly RecursoComponente componente;

        public MatrizRow(RecursoComponente recursoComponente)
        {
            this.componente = recursoComponente;

            // Recurso, Clave, Descripcion, Tipo and Unidad come from the parent of the component's
            // matrix, not from the resource the component itself holds.
            this.Recurso = recursoComponente.Matriz.RecursoPadre;
            this.Componente = recursoComponente;
            this.Clave = componente.Matriz.RecursoPadre.Clave;
            this.Descripcion = componente.Matriz.RecursoPadre.Descripcion;
            // Tipo holds the text EnumHelper.GetName returns for the enum value, not the enum
            // itself.
            this.Tipo = JalreRex.Commons.Localization.EnumHelper.GetName(componente.Matriz.RecursoPadre.Tipo);
            this.Composicion = this.Recurso.Composicion;
            this.Unidad = componente.Matriz.RecursoPadre.Unidad.ToString();
            this.Cantidad = componente.Cantidad;
            this.Rendimiento = componente.Rendimiento;
            this.Total = componente.Total;
        }

        /// <summary>
        /// No component exists here, so Cantidad, Rendimiento and Total stay at decimal zero.
        /// </summary>
        public MatrizRow(CostoHorario costoHorario)
        {
            this.Componente = null;
            this.Recurso = costoHorario;
            this.Composicion = costoHorario.Composicion;
            this.Clave = costoHorario.Clave;
            this.Descripcion = costoHorario.Descripcion;
            this.Tipo = JalreRex.Commons.Localization.EnumHelper.GetName(costoHorario.Tipo);
            this.Unidad = costoHorario.Unidad.ToString();
        }

        /// <summary>
        /// Lets Crear fill the private setters through an object initializer.
        /// </summary>
        private MatrizRow() { }

        public IRecurso Recurso { get; private set; }
        public RecursoComponente Componente { get; private set; }
        public ComposicionDeRecurso Composicion { get; private set; }
        public string Clave { get; private set; }
        public string Descripcion { get; private set; }
        public string Tipo { get; private set; }
        public string Unidad { get; private set; }

        /// <summary>
        /// These are plain auto-properties, so setting them changes only the row, not the component
        /// it was built from.
        /// </summary>
        public decimal Cantidad { get; set; }
        public decimal Rendimiento { get; set; }
        public decimal Total { get; set; }

        /// <summary>
        /// The quantity is stored as invariant-culture text, so 2.5m becomes "2.5" whatever the
        /// current culture is. Cantidad, Rendimiento and Total are then read back from the new
        /// component rather than taken from the argument.
        /// </summary>
        public static MatrizRow Crear(CostoHorario unCostoHorario, Recurso unConsumo, decimal unaCantidad)
        {
            RecursoComponente componente = new RecursoComponente()
            {
                Matriz = new MatrizDeRecursos(unCostoHorario),
                Recurso = unConsumo,
                ExpresionCantidad = unaCantidad.ToString(CultureInfo.InvariantCulture)
            };
            MatrizRow unRenglon = new MatrizRow()
            {
                Componente = componente,
                Recurso = unCostoHorario,
                Clave = unCostoHorario.Clave,
                Descripcion = unCostoHorario.Descripcion,
                Tipo = JalreRex.Commons.Localization.EnumHelper.GetName(unCostoHorario.Tipo),
                Unidad = unCostoHorario.Unidad.ToString(),
                Cantidad = componente.Cantidad,
                Rendimiento = componente.Rendimiento,
                Total = componente.Total
            };
            return unRenglon;
        }
    }
}
