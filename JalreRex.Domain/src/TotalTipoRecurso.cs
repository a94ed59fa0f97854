namespace JalreRex.Domain
{
    /// <summary>
    /// Totales agrupados por tipos de recursos.
    /// </summary>
    public class TotalTipoRecurso
    {
        /// <summary>
        /// Nombre para los totales de RecursoImporte.
        /// </summary>
        private string name;

        /// <summary>
        /// Texto para los totales cuando se visualizan en pantalla.
        /// </summary>
        private string caption;

        /// <summary>
        /// Tipo de Recurso.
        /// </summary>
        private TipoRecurso tipo;

        /// <summary>
        /// Total de Importes.
        /// </summary>
        private decimal importe;

        /// <summary>
        /// Total de Cantidades.
        /// </summary>
        private decimal cantidad;

        /// <summary>
        /// Total del Importe/Cantidad de recursos.
        /// </summary>
        private decimal total;

        /// <summary>
        /// Total del Costo Directo de recursos.
        /// </summary>
        private decimal totalCostoDirecto;

        /// <summary>
        /// Inicializa una instancia de la clase <see cref="TotalTipoRecurso"/>.
        /// </summary>
        public TotalTipoRecurso()
        {
        }

        /// <summary>
        /// Inicializa una instancia de la clase <see cref="TotalTipoRecurso"/>.
        /// </summary>
        /// <param name="name">Nombre para guardar la caché.</param>
        /// <param name="tipo">Tipo de recurso.</param>
        /// <param name="caption">Texto para mostrar en los totales.</param>
        public TotalTipoRecurso(string name, TipoRecurso tipo, string caption)
        {
            // Importe, Cantidad, Total and TotalCostoDirecto start at zero here, so a new total
            // can be accumulated with += without first being set. With the parameterless
            // constructor, Name, Caption and Tipo also stay null.
            this.name = name;
            this.tipo = tipo;
            this.caption = caption;
        }

        /// <summary>
        /// Obtiene o establece el  nombre para los totales
        /// </summary>
        public string Name
        {
            get
            {
               return this.name;
            }

            set
            {
               this.name = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el texto para los totales
        /// </summary>
        public string Caption
        {
            get
            {
                return this.caption;
            }

            set
            {
                this.caption = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo de recurso
        /// </summary>
        public TipoRecurso Tipo
        {
            get
            {
                return this.tipo;
            }

            // The resource type that groups these totals. It can be null when the parameterless
            // constructor was used.
            set
            {
                this.tipo = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el importe para los totales
        /// </summary>
        public decimal Importe
        {
            get
            {
                return this.importe;
            }

            set
            {
                this.importe = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la cantidad para los totales
        /// </summary>
        public decimal Cantidad
        {
            get
            {
                return this.cantidad;
            }

            set
            {
                this.cantidad = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el total para los totales
        /// </summary>
        public decimal Total
        {
            get
            {
                return this.total;
            }

            // Stored as given and never worked out from Importe or Cantidad, so the caller keeps
            // the three values in step.
            set
            {
                this.total = value;
            }
        }

        /// <summary>
        /// Total of the direct cost of the resources in this group. It is kept apart from Importe
        /// and Total, and nothing in this class adds them together.
        /// </summary>
        public decimal TotalCostoDirecto
        {
            get
            {
                return this.totalCostoDirecto;
            }

            set
            {
                this.totalCostoDirecto = value;
            }
        }
    }
}
