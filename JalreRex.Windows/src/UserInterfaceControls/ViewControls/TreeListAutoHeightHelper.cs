namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Threading;

    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Painter;
    using DevExpress.XtraTreeList.ViewInfo;

    /// <summary>
    /// Clase encargada de detectar los eventos necesarios para ajustar la altura del header del TreeList.
    /// </summary>
    public class TreeListAutoHeightHelper
    {
        /// <summary>
        /// Watches a single TreeList and sets its ColumnPanelRowHeight to the tallest header that
        /// visible columns need.
        /// </summary>
        private TreeList treeList;

        private ElementPainters elementPainters;

        /// <summary>
        /// Evento que se lanza cuando el tamaño del header se modifica.
        /// </summary>
        private EventHandler<EventArgs> columnPanelHeightChanged;

        /// <summary>
        /// Constructor de la clase usada para ajustar el tamaño del header del treelist.
        /// </summary>
        /// <param name="view">TreeList que lanza el evento.</param>
        /// <param name="elementPainters">Element Painter contenedor de la información del header.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]public TreeListAutoHeightHelper(TreeList view, ElementPainters elementPainters)
        {
            this.treeList = view;
            this.elementPainters = elementPainters;
            // The height is computed once at construction, before any handler is attached.
            this.EnableColumnPanelAutoHeight();
        }

        /// <summary>
        /// <para>Inicia la corrección de la automatica de la altura del tamaño de los encabezados del treelist</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public void EnableColumnPanelAutoHeight()
        {
            this.SetColumnPanelHeight();
            this.SubscribeToEvents();
        }

        /// <summary>
        /// <para>Devuelve EL FALSE si la cadena es un espacio o una subcadena separada por otras subcadenas.</para>
        /// </summary>
        /// <param name="caption"><para>cadena a evaluar</para></param>
        /// <returns><para>TRUE si la cadena es una sola palabra; FALSE si contiene mas de una palabra.</para></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]public bool IsCaptionOneWord(string caption)
        {
            // An empty or null check is not done, so a null caption throws here.
            var words = caption.Split(' ');
            // A single word yields one element. An empty caption yields one empty element and
            // counts as not one word. A caption with a leading space splits into two or more parts
            // and also counts as not one word.
            return !string.IsNullOrEmpty(words[0]) && words.Length == 1;
        }

        /// <summary>
        /// Asigna las propiedades del WordWrap y Trimming de la columna operada.
        /// </summary>
        /// <param name="treeListColumn">Treelist en el que esta la columna.</param>
        /// <param name="wordWrap">Valor de wordwrap a setear.</param>
        /// <param name="trimming">Valor de trimming a setear.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]private void SetMultiLineProperties(TreeListColumn treeListColumn, WordWrap wordWrap, Trimming trimming)
        {
            // Writes only when the value differs, avoiding needless appearance-change
            // notifications.
            if (treeListColumn.AppearanceHeader.TextOptions.WordWrap != wordWrap)
            {
                treeListColumn.AppearanceHeader.TextOptions.WordWrap = wordWrap;
            }

            if (treeListColumn.AppearanceHeader.TextOptions.Trimming != trimming)
            {
                treeListColumn.AppearanceHeader.TextOptions.Trimming = trimming;
            }
        }


        /// <summary>
        /// <para>Subscribe los eventos necesarios para la correccion del tamaño de los encabezados del treelist dependiendo de su propio tamaño.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]private void SubscribeToEvents()
        {

            // Detaching first keeps handlers from being attached twice when this runs repeatedly.
            this.UnsubscribeFromEvents();
            this.treeList.ColumnChanged += this.treeList_ColumnChanged;
            this.treeList.ColumnWidthChanged += this.treeList_ColumnWidthChanged;
            this.treeList.LayoutUpdated += this.TreeListOnLayoutUpdated;
        }

        /// <summary>
        /// <para>Evento que se lanza cuando el layout del treelist se ha actualizado. Quita temporalmente todos los eventos y se vuelve a llamar para 
        /// activar de nuevo los eventos controlados.</para>
        /// </summary>
        /// <param name="sender"><para>Valor null.</para></param>
        /// <param name="eventArgs"><para>Valor Empty.</para></param>
        [MethodImpl(MethodImplOptions.NoInlining)]private void TreeListOnLayoutUpdated(object sender, EventArgs eventArgs)
        {
            // Handlers are detached while listeners run, so layout changes they cause do not
            // re-enter this method.
            this.UnsubscribeFromEvents();
            try
            {
                this.SetColumnPanelHeight();
            }
            finally
            {
                this.SubscribeToEvents();
            }
        }

        /// <summary>
        /// Evento que se lanza cuando cambia el valor de la columna. Quita temporalmente el evento y lanza el metodo del setcolumnheight y luego la vuelve activar.
        /// </summary>
        /// <param name="sender">El TreeList.</param>
        /// <param name="e">Los argumentos del evento. El valor de column.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]private void treeList_ColumnChanged(object sender, ColumnChangedEventArgs e)
        {
            // Changing the row height can raise column events again. Detaching during the update
            // prevents recursion, and the finally block restores the handlers even if the update
            // throws.
            this.UnsubscribeFromEvents();
            try
            {
                this.SetColumnPanelHeight();
            }
            finally
            {
                this.SubscribeToEvents();
            }
        }

        /// <summary>
        /// Evento que se lanza cuando el ancho de la columna cambia. Quita temporalmente el evento y lanza el metodo del setcolumnheight y luego la vuelve activar.
        /// </summary>
        /// <param name="sender">El treelist.</param>
        /// <param name="e">Los argumentos del evento. El valor de Column.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]private void treeList_ColumnWidthChanged(object sender, ColumnChangedEventArgs e)
        {
            this.UnsubscribeFromEvents();
            try
            {
                this.SetColumnPanelHeight();
            }
            finally
            {
                this.SubscribeToEvents();
            }
        }

        /// <summary>
        /// <para>Evento que se lanza cuando el tamaño del encabezado cambia.</para>
        /// </summary>
        public event EventHandler<EventArgs> ColumnPanelHeightChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]add 
			{
				// The add accessor is lock-free. It retries the combine until no other thread has
				// replaced the delegate between the read and the exchange.
				var prevHandler = columnPanelHeightChanged;
				EventHandler<EventArgs> newHandler;
				do 
				{
					newHandler = prevHandler;
					Delegate combinedHandler = Delegate.Combine(newHandler, value);
					prevHandler = Interlocked.CompareExchange(ref this.columnPanelHeightChanged, (EventHandler<EventArgs>) combinedHandler, newHandler);
				} while (!ReferenceEquals(prevHandler, newHandler));
			}

            [MethodImpl(MethodImplOptions.NoInlining)]remove 
			{ 
				// The remove accessor uses the same compare-and-retry loop as add, so a concurrent
				// add or remove is not lost.
				var prevHandler = columnPanelHeightChanged;
				EventHandler<EventArgs> newHandler;
				do 
				{
					newHandler = prevHandler;
					Delegate removedHandler = Delegate.Remove(newHandler, value);
					prevHandler = Interlocked.CompareExchange(ref this.columnPanelHeightChanged, (EventHandler<EventArgs>)removedHandler, newHandler);
				} while (!ReferenceEquals(prevHandler, newHandler));
			}
        }

        /// <summary>
        /// Método encargado de ajustar la altura del encabezado si al menos una columna lo amerita.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]private void SetColumnPanelHeight()
        {
            // One-word captions stay on a single line with an ellipsis. Multi-word captions wrap,
            // so the heights measured below depend on this setting.
            foreach (TreeListColumn column in this.treeList.Columns)
            {
                if (this.IsCaptionOneWord(column.Caption))
                {
                    this.SetMultiLineProperties(column, WordWrap.NoWrap, Trimming.EllipsisCharacter);
                }
                else
                {
                    this.SetMultiLineProperties(column, WordWrap.Wrap, Trimming.Character);
                }
            }

            var viewInfo = this.treeList.ViewInfo;
            int maxHeight = 0;

            // Only visible columns count toward the height. With no visible columns, the height
            // becomes 0.
            for (int i = 0; i < this.treeList.VisibleColumns.Count; i++)
            {
                maxHeight = Math.Max(this.GetColumnBestHeight(viewInfo, this.treeList.VisibleColumns[i]), maxHeight);
            }

            int lastColumnPanelRowHeight = this.treeList.ColumnPanelRowHeight;
            // Assigned even when unchanged. Listeners are notified only when the value actually
            // differs.
            this.treeList.ColumnPanelRowHeight = maxHeight;

            if (lastColumnPanelRowHeight != maxHeight)
            {
                this.OnColumnPanelHeightChanged();
            }
        }

        /// <summary>
        /// <para>Evento que se produce cuando se ajusta la altura de los encabezados. Evita que evento se lance cuando el handler es null.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]private void OnColumnPanelHeightChanged()
        {
            // The delegate is read twice, so a handler removed in between can leave a null call.
            if (this.columnPanelHeightChanged != null)
            {
                this.columnPanelHeightChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// <para>Devuelve la altura que debe tner la columna en base a la altura de este, tomando en cuenta el tamaño de la fuente, y si este texto le cabe</para>
        /// <para>dentro de la anchura de la columna, a todo el ancho posible o posee algun simbolo raro que se salga.</para> 
        /// </summary>
        /// <param name="viewInfo">Vista del treelist.</param>
        /// <param name="column">Columna a evaluar.</param>
        /// <returns><para>Retorna un valor numerico entero que corresponde a la altura que debe tener la columna.</para></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]private int GetColumnBestHeight(TreeListViewInfo viewInfo, TreeListColumn column)
        {
            // Columns without layout info get a temporary ColumnInfo with a glyph element, so they
            // can still be measured.
            var columnInfo = viewInfo.ColumnsInfo[column];
            if (columnInfo == null)
            {
                viewInfo.GInfo.AddGraphics(null);
                columnInfo = new ColumnInfo(column);
                try
                {
                    columnInfo.Cache = viewInfo.GInfo.Cache;
                    columnInfo.InnerElements.Add(new DrawElementInfo(new GlyphElementPainter(), new GlyphElementInfoArgs(viewInfo.TreeList.ColumnsImageList, 0, null), StringAlignment.Near));
                    columnInfo.SetAppearance(column.AppearanceHeader);
                    columnInfo.Caption = column.Caption;
                    // The caption rectangle is the column width minus 20, with a height of 17. A
                    // 120-pixel column gives 100 by 17.
                    columnInfo.CaptionRect = new Rectangle(0, 0, column.Width - 20, 17);
                }
                finally
                {
                    viewInfo.GInfo.ReleaseGraphics();
                }
            }

            // A separate graphics context is used for measuring and released before returning.
            var graphicsInfo = new GraphicsInfo();
            graphicsInfo.AddGraphics(null);
            columnInfo.Cache = graphicsInfo.Cache;
            var isVert = true;

            var capSize = this.CalcCaptionTextSize(graphicsInfo.Cache, columnInfo, column.GetCaption());
            var minSize = columnInfo.InnerElements.CalcMinSize(graphicsInfo.Graphics, ref isVert);
            // The header must fit both the inner elements and the caption. The height is the
            // larger of the two, and the caption width is added to the element width.
            minSize.Height = Math.Max(minSize.Height, capSize.Height);
            minSize.Width += capSize.Width;
            // The header painter adds its borders around the content size to get the full header
            // height.
            minSize = this.elementPainters.HeaderPainter.CalcBoundsByClientRectangle(columnInfo, new Rectangle(Point.Empty, minSize)).Size;
            graphicsInfo.ReleaseGraphics();
            return minSize.Height;
        }

        /// <summary>
        /// <para>Calcula el tamaño del texto.</para>
        /// </summary>
        /// <param name="cache">GraphiscCache de la columna a tomar en cuenta.</param>
        /// <param name="ee">ColumnInfo concreto.</param>
        /// <param name="caption">El texto del encabezado de la columna.</param>
        /// <returns>Un valor entero que indica el tamaño.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]private Size CalcCaptionTextSize(GraphicsCache cache, HeaderObjectInfoArgs ee, string caption)
        {
            // Assumes ee is a ColumnInfo. Any other header type makes columnInfo null and throws
            // on the width access.
            var columnInfo = ee as ColumnInfo;
            var skinPaddingEdges = DevExpress.Skins.GridSkins.GetSkin(this.treeList.LookAndFeel)[DevExpress.Skins.GridSkins.SkinHeader].ContentMargins;
            // Text is wrapped to the column width minus the skin's left and right margins. A
            // 120-pixel column with 4-pixel margins measures at 112.
            var size = ee.Appearance.CalcTextSize(cache, caption, columnInfo.Column.Width - skinPaddingEdges.Left - skinPaddingEdges.Right).ToSize();
            size.Height += skinPaddingEdges.Top + skinPaddingEdges.Bottom;
            // One extra pixel of width keeps a caption measured to the exact width from wrapping.
            size.Width++;
            return size;
        }

        /// <summary>
        /// <para>Quita el subscribe de los eventos necesarios para seleccionar el método despues de cargar las datos en el TreeList.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public void DisableColumnPanelAutoHeight()
        {
            this.UnsubscribeFromEvents();
        }

        /// <summary>
        /// <para>Quita el subscribe de los eventos que se usan para la correción automatica del tamaño del encabezado.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]private void UnsubscribeFromEvents()
        {
            this.treeList.ColumnChanged -= this.treeList_ColumnChanged;
            this.treeList.ColumnWidthChanged -= this.treeList_ColumnWidthChanged;
            this.treeList.LayoutUpdated -= this.TreeListOnLayoutUpdated;
        }
    }
}
