namespace JalreRex.Presentation
{
    /// <summary>
    /// Presentación de una columna de un control: visibilidad, posición, ancho y encabezado.
    /// </summary>
    public class ColumnPresentation
    {
        public ColumnPresentation(ControlPresentation controlPresentation, string columnName)
        {
            ControlPresentation = controlPresentation;
            ColumnName = columnName;
            Visible = true;
        }

        protected ColumnPresentation()
        {
        }

        public virtual int Oid { get; protected set; }

        public virtual ControlPresentation ControlPresentation { get; protected set; }

        public virtual string ColumnName { get; set; }

        public virtual string Caption { get; set; }

        /// <summary>
        /// The grid header the column is shown under.
        /// </summary>
        public virtual IGridHeader Header { get; set; }

        public virtual bool Visible { get; set; }

        public virtual int VisibleIndex { get; set; }

        public virtual int Width { get; set; }

        /// <summary>
        /// Una copia de esta columna, sin identidad de base de datos, para otra presentación.
        /// </summary>
        public virtual ColumnPresentation CopyTo(ControlPresentation controlPresentation)
        {
            ColumnPresentation copy = (ColumnPresentation)MemberwiseClone();
            copy.Oid = 0;
            copy.ControlPresentation = controlPresentation;
            return copy;
        }
    }
}
