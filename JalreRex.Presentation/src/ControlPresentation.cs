namespace JalreRex.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// Presentación guardada de un control (una "presentación"): el nombre de la vista, el de la
    /// presentación y la presentación de cada columna.
    /// </summary>
    public class ControlPresentation : ICloneable
    {
        private IList<ColumnPresentation> columns = new List<ColumnPresentation>();

        public ControlPresentation(string viewName) : this(viewName, string.Empty)
        {
        }

        public ControlPresentation(string viewName, string presentationName)
        {
            ViewName = viewName;
            PresentationName = presentationName;
        }

        [JsonConstructor]
        public ControlPresentation()
        {
        }

        public virtual int Oid { get; protected set; }

        public virtual string ViewName { get; set; }

        public virtual string PresentationName { get; set; }

        /// <summary>
        /// The view descriptor the presentation belongs to; the same value as ViewName.
        /// </summary>
        public virtual string DescriptorKey
        {
            get { return ViewName; }
            set { ViewName = value; }
        }

        /// <summary>
        /// The presentation's key among those of its descriptor; the same value as PresentationName.
        /// </summary>
        public virtual string PresentationKey
        {
            get { return PresentationName; }
            set { PresentationName = value; }
        }

        public virtual Guid Id { get; set; }

        public virtual Guid PresentationUuid { get; set; }

        public virtual bool Active { get; set; }

        /// <summary>Cómo se imprimen los renglones de la presentación.</summary>
        public virtual TipoDeFormato TipoDeFormato { get; set; }

        /// <summary>
        /// The layout as saved by the control (serialized text).
        /// </summary>
        public virtual string PresentationData { get; set; }

        public virtual int RowHeight { get; set; }

        public virtual IList<ColumnPresentation> Columns
        {
            get { return columns; }
            protected set { columns = value; }
        }

        /// <summary>
        /// Los formatos de renglón por nivel; sólo una presentación de árbol los tiene.
        /// </summary>
        public virtual IList<RowPresentation> RowPresentations => new List<RowPresentation>();

        /// <summary>
        /// La fuente de los encabezados de las columnas que no tienen una propia.
        /// </summary>
        public virtual System.Drawing.Font FuenteBaseEncabezado => new System.Drawing.Font("Tahoma", 8.25f);

        /// <summary>
        /// Las presentaciones de columna; sólo las visibles si onlyVisible.
        /// </summary>
        public virtual IList<ColumnPresentation> GetColumnsPresentation(bool onlyVisible)
        {
            return onlyVisible ? columns.Where(column => column.Visible).ToList() : columns.ToList();
        }

        /// <summary>
        /// La presentación de la columna con el nombre dado; si no la hay, null, o una nueva si create.
        /// </summary>
        public virtual ColumnPresentation GetColumnPresentation(string columnName, bool create)
        {
            ColumnPresentation column = columns.FirstOrDefault(c => c.ColumnName == columnName);
            if (column == null && create)
            {
                column = new ColumnPresentation(this, columnName);
                columns.Add(column);
            }
            return column;
        }

        /// <summary>
        /// The column of that name, or null when the presentation has none.
        /// </summary>
        public virtual ColumnPresentation GetColumnPresentation(string columnName)
        {
            return GetColumnPresentation(columnName, false);
        }

        /// <summary>
        /// A presentation read from a file owns its columns again: the file keeps no way back from a
        /// column to its presentation, which the column's row in the database needs.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            foreach (ColumnPresentation column in columns)
            {
                column.ControlPresentation = this;
            }
        }

        public virtual void AddColumn(ColumnPresentation column)
        {
            columns.Add(column);
        }

        /// <summary>
        /// Saves a new presentation or updates a stored one, with its columns, in the session.
        /// </summary>
        public static void SaveOrUpdate(NHibernate.ISession session, ControlPresentation presentation)
        {
            session.SaveOrUpdate(presentation);
        }

        public virtual object Clone()
        {
            return Copy<ControlPresentation>();
        }

        /// <summary>
        /// Una copia sin identidad de base de datos: la presentación que crea
        /// CreateControlPresentationForClone con una copia de cada columna.
        /// </summary>
        protected T Copy<T>() where T : ControlPresentation
        {
            ControlPresentation copy = CreateControlPresentationForClone();
            copy.columns = columns.Select(column => column.CopyTo(copy)).ToList();
            copy.Active = Active;
            copy.PresentationData = PresentationData;
            copy.RowHeight = RowHeight;
            return (T)copy;
        }

        protected virtual ControlPresentation CreateControlPresentationForClone()
        {
            return new ControlPresentation(ViewName, PresentationName);
        }

        /// <summary>
        /// Quita la identidad de base de datos, para guardar el objeto como uno nuevo.
        /// </summary>
        protected internal virtual void EvictToCopy()
        {
            Oid = 0;
        }
    }
}
