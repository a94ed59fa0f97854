namespace JalreRex.Presentation
{
    using System.Drawing;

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

        public virtual ControlPresentation ControlPresentation { get; protected internal set; }

        public virtual string ColumnName { get; set; }

        public virtual string Caption { get; set; }

        /// <summary>
        /// The grid header the column is shown under.
        /// </summary>
        public virtual IGridHeader Header { get; set; }

        public virtual string ToolTip { get; set; }

        public virtual SortDirection SortOrder { get; set; }

        public virtual string FormatString { get; set; }

        public virtual TextAlignment HeaderTextAlign { get; set; }

        public virtual TextAlignment CellTextAlign { get; set; }

        /// <summary>
        /// 1-based place of the column among the visible ones; 0 when hidden.
        /// </summary>
        public virtual int Position { get; set; }

        /// <summary>
        /// Whether the tree shows the column's totals on grouping rows.
        /// </summary>
        public virtual bool ShowOnGroup { get; set; }

        /// <summary>
        /// The grouping level the column's totals reach, as text.
        /// </summary>
        public virtual string Grouping { get; set; }

        public virtual bool Visible { get; set; }

        public virtual int VisibleIndex { get; set; }

        public virtual int Width { get; set; }

        /// <summary>El nombre de la columna (ColumnName).</summary>
        public virtual string Name { get => ColumnName; set => ColumnName = value; }

        /// <summary>El campo que muestra la columna; las presentaciones se buscan por él (ColumnName).</summary>
        public virtual string FieldName { get => ColumnName; set => ColumnName = value; }

        /// <summary>El encabezado (Caption); sin él, el nombre de la columna.</summary>
        public virtual string HeaderCaption { get => Caption ?? ColumnName; set => Caption = value; }

        public virtual bool IsPrintable { get; set; } = true;

        /// <summary>Formato de los valores ("n2" o "{0:n2}").</summary>
        public virtual string DisplayMask { get; set; } = string.Empty;

        public virtual TextAlignment Alignment { get; set; }

        /// <summary>Imprime el texto en varios renglones.</summary>
        public virtual bool PrintParagraph { get; set; }

        public virtual bool PrintJustify { get; set; }

        public virtual Font Font { get; set; } = new Font("Tahoma", 8.25f);

        public virtual Color Color { get; set; }

        public virtual Color BackColor { get; set; }

        public virtual Font HeaderFont { get; set; } = new Font("Tahoma", 8.25f);

        public virtual Color HeaderColor { get; set; }

        public virtual Color HeaderBackColor { get; set; }

        public virtual TextAlignment HeaderAlignment { get; set; }

        /// <summary>Columnas que sólo sirven para navegar; el diálogo de columnas no las muestra.</summary>
        public virtual bool EsDeNavegacion { get; set; }

        /// <summary>El lugar de la columna (Position).</summary>
        public virtual int Orden { get => Position; set => Position = value; }

        /// <summary>El encabezado (HeaderCaption).</summary>
        public virtual string Titulo { get => HeaderCaption; set => HeaderCaption = value; }

        /// <summary>La fuente del encabezado (HeaderFont).</summary>
        public virtual Font TituloFuente { get => HeaderFont; set => HeaderFont = value; }

        /// <summary>La fuente de las celdas (Font).</summary>
        public virtual Font CeldaFuente { get => Font; set => Font = value; }

        public virtual TextAlignment AlineacionCelda { get => CellTextAlign; set => CellTextAlign = value; }

        public virtual TextAlignment AlineacionEncabezado { get => HeaderTextAlign; set => HeaderTextAlign = value; }

        public virtual Color ColorCelda { get => Color; set => Color = value; }

        public virtual int AnchoEnPixels { get => Width; set => Width = value; }

        public virtual string Formato { get => DisplayMask; set => DisplayMask = value; }

        public virtual string Prefijo { get; set; }

        public virtual string Sufijo { get; set; }

        public virtual bool Imprimible { get => IsPrintable; set => IsPrintable = value; }

        public virtual bool MostrarTextoEnVariosRenglones { get => PrintParagraph; set => PrintParagraph = value; }

        public virtual bool JustificarTexto { get => PrintJustify; set => PrintJustify = value; }

        /// <summary>Toma el ancho escrito en pixeles; un texto que no es número entero lo deja como estaba.</summary>
        public virtual void SetAnchoCelda(string ancho)
        {
            int pixeles;
            if (int.TryParse(ancho, out pixeles))
            {
                Width = pixeles;
            }
        }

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
