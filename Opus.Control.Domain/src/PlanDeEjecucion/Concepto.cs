using System.Collections.Generic;
using JalreRex.Domain;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.Recursos.Servicios;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    /// <summary>
    /// Encapsula los datos y valores de un concepto en el plan de ejecucion.
    /// </summary>
    public class Concepto : Entity, ITreeEntity, IEntityDTO
    {
        /// <summary>
        /// La unidad de medida en que esta expresada el concepto.
        /// </summary>
        private UnidadMedida unidadMedida;

        /// <summary>
        /// El tipo del concepto.
        /// </summary>
        private TipoRenglon tipo;

        /// <summary>
        /// La cantidad del concepto en unidadMedida.
        /// </summary>
        private decimal cantidad;

        /// <summary>
        /// Los recursos que son empleados para complementar o realizar un concepto.
        /// </summary>
        private IList<TareaConcepto> conceptosTareas;

        /// <summary>
        /// El precio unitario de un concepto.
        /// </summary>
        private decimal precioUnitario;

        /// <summary>
        /// El costo directo del concepto.
        /// </summary>
        private decimal costoDirecto;

        /// <summary>
        /// El remanente por ejecutar.
        /// </summary>
        private decimal remanente;

        /// <summary>
        /// Indica si se modifico el concepto en el proyecto.
        /// </summary>
        private bool modificado;

        /// <summary>
        /// El Identificador del RenglondePresupuesto.
        /// </summary>
        private int renglonDePresupuestoId;

        /// <summary>
        /// Número que indica la profundidad de esta tarea en el plan de ejecución.
        /// </summary>
        private int nivel;

        /// <summary>
        /// Lado derecho del modelo MPTT
        /// </summary>
        private int rightIndex;

        /// <summary>
        /// Lado izquierdo del modelo MPTT
        /// </summary>
        private int leftIndex;

        /// <summary>
        /// Renglon padre del plan de ejecución.
        /// </summary>
        private ITreeEntity padre;

        /// <summary>
        /// Las estructura CPU <see cref="https://en.wikipedia.org/wiki/Work_breakdown_structure"/> que contendrá.
        /// </summary>
        private string workBreakdownStructure;

        public virtual TipoRenglon Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }

        /// <summary>
        /// Unit key of the concept, empty when no unit of measure is set.
        /// </summary>
        public virtual string ClaveUnidad
        {
            get
            {
                if (unidadMedida != null)
                {
                    return unidadMedida.Clave;
                }
                return string.Empty;
            }
            // A new key is applied only when a unit is already set; with a null unit the
            // assignment is silently ignored.
            set
            {
                if (unidadMedida != null)
                {
                    UnidadMedida = ServicioUnidadMedida.GetUnidadMedida(value);
                }
            }
        }

        public virtual UnidadMedida UnidadMedida
        {
            get { return unidadMedida; }
            set { unidadMedida = value; }
        }

        public virtual decimal PrecioUnitario
        {
            get { return precioUnitario; }
            set { precioUnitario = value; }
        }

        public virtual decimal CostoDirecto
        {
            get { return costoDirecto; }
            set { costoDirecto = value; }
        }

        public virtual decimal Cantidad
        {
            get { return cantidad; }
            set { cantidad = value; }
        }

        public virtual decimal Remanente
        {
            get { return remanente; }
            set { remanente = value; }
        }

        public virtual bool Modified
        {
            get { return modificado; }
            set { modificado = value; }
        }

        public virtual IList<TareaConcepto> Tareas
        {
            get { return conceptosTareas; }
            set { conceptosTareas = value; }
        }

        public virtual int RenglonDePresupuestoId
        {
            get { return renglonDePresupuestoId; }
            set { renglonDePresupuestoId = value; }
        }

        public virtual int Nivel
        {
            get { return nivel; }
            set { nivel = value; }
        }

        public virtual int RightIndex
        {
            get { return rightIndex; }
            set { rightIndex = value; }
        }

        public virtual int LeftIndex
        {
            get { return leftIndex; }
            set { leftIndex = value; }
        }

        public virtual ITreeEntity Padre
        {
            get { return padre; }
            set { padre = value; }
        }

        public virtual int PadreId
        {
            // Returns -1 when the concept has no parent, so root concepts report -1 rather than 0.
            get { return Padre != null ? ((IEntityDTO)Padre).Id : -1; }
            // The setter discards the value; the id is always derived from Padre.
            set { }
        }

        public virtual string WorkBreakdownStructure
        {
            get { return workBreakdownStructure; }
            set { workBreakdownStructure = value; }
        }

        /// <summary>
        /// Inicializa una nueva concepto del plan de ejecucion.
        /// </summary>
        public Concepto()
        {
            // Every new concept starts with the default surface unit and an empty task list, so
            // Tareas is not null unless a caller sets it so.
            unidadMedida = ServicioUnidadMedida.GetUnidadMedidaSuperficieDefault();
            conceptosTareas = new List<TareaConcepto>();
        }
    }
}
