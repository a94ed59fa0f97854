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
        protected ControlPresentation()
        {
        }

        public virtual int Oid { get; protected set; }

        public virtual string ViewName { get; set; }

        public virtual string PresentationName { get; set; }

        public virtual IList<ColumnPresentation> Columns
        {
            get { return columns; }
            protected set { columns = value; }
        }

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
