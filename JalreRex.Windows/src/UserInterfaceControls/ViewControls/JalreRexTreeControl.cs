using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.Utils;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Painter;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace JalreRex.Windows.UserInterfaceControls.ViewControls {
	[ToolboxItem(false)]
	public class JalreRexTreeControl : DevExpress.XtraTreeList.TreeList {

		#region "Window messages"
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
		public static extern bool LockWindowUpdate(System.IntPtr hWndLock);
		#endregion "Window messages"

		private int enableListChanged = 0;

        private bool filtered;

		#region Constructor/Destructor

        public JalreRexTreeControl() {
        }
		#endregion Constructor/Destructor

		#region "Public properties"

        [DefaultValue(false)]
        [Browsable(false)]
        public bool Filtered {
			get {
                return this.filtered;
			}
			set {
                this.filtered = value;
			}
		}

		#endregion "Public properties"

		#region "Public methods"

		/// <summary>
		/// Each call must be paired with EndListChanged, or the tree stops reacting to its data
		/// source. Calls may nest.
		/// </summary>
		public void BeginListChanged()
		{
			enableListChanged++;
		}

		public void EndListChanged()
		{
            // There is no guard at zero. An extra call drives the counter negative, and
            // notifications stay blocked until it climbs back to zero.
            enableListChanged--;
		}



        /// <summary>
        /// Se encarga de setear los indices absolutos de los nodos del treelist
        /// </summary>
        public void SetAbsolutIndex() {
			this.BeginUpdate();
            // The operation numbers the nodes from zero, in the order the iterator visits them.
            // BeginUpdate and EndUpdate wrap the pass so the control redraws once, not once per
            // changed Tag.
            this.NodesIterator.DoOperation(new SetTreeAbsolutsIndexes());
			this.EndUpdate();
        }
		#endregion "Public methods"

		#region "Overriden treelist methods"
		protected override DevExpress.XtraTreeList.Painter.TreeListPainter CreatePainter() {
			return new JalrerexTreeListPainter();
		}
        #region Dibujar linea de Treelist vacio	


        /// <summary>
        /// Se encarga de pintar el vacio del control repitiendo las lineas establecidas por el usuario de dibujo de rows
        /// y borra el color de fondo del treelist en el caso de que el treelist tenga como minimo 1 columna
        /// </summary>
        /// <param name="e">Evento de dibujo personalizado del vacio</param>
		protected override void RaiseCustomDrawEmptyArea(CustomDrawEmptyAreaEventArgs e)
		{
			base.RaiseCustomDrawEmptyArea(e);

			// invalidate 
            if(e.EmptyAreaRegion == null) {
                e.Handled = true;
                Invalidate();
                return;
            }

			if (!e.EmptyAreaRegion.GetBounds(e.Graphics).IsEmpty)
            {
                using (Pen pen = new Pen(ViewInfo.PaintAppearance.HorzLine.GetBackBrush(e.Cache)))
                {
                    // The back colour is filled first so the grid lines drawn after it stay
                    // visible on top.
                    e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), e.Bounds);//Hacemos background del empty space blanco
                    PaintBackgroundColumColorEmptySpace(e);
                    PaintHorizontalLinesEmptySpace(e, pen);
                    PaintVerticalLinesEmptySpace(e, pen);
                    // Horizontal lines across the empty rows are drawn last, over the column
                    // backgrounds and the vertical lines.
                    PaintHorizontalLines(e, pen);
                }
			}
			// Handled is set even when the region bounds are empty, so the default empty-area
			// painting never runs after this override.
			e.Handled = true;
		}
		#endregion

        /// <summary>
        /// Metodo encargado de limpiar memoria al finalizar el control de treelist
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {

            base.Dispose(disposing);
        }
		#region Events

		protected override void OnDataListChanged(object sender, ListChangedEventArgs e)
		{
			// This is a nesting counter, not a flag. List-change notifications reach the base tree
			// only when every BeginListChanged call has been matched by an EndListChanged call.
			if (enableListChanged == 0)
			{
				base.OnDataListChanged(sender, e);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
            try {
                // An InvalidOperationException raised during base mouse-down handling is
                // swallowed, and the click is dropped without further handling.
                base.OnMouseDown(e);
            } catch (System.InvalidOperationException) {
                // Intentionally left blank.
            }
		}
         
        protected override void OnLostCapture() {
            try {
                // Any exception raised while the base releases mouse capture is swallowed.
                base.OnLostCapture();
            } catch (Exception) {
            }
        }
		#endregion
        #endregion

        #region Class methods
        /// <summary>
        /// Retorna el alto minimo del row del treelist
        /// </summary>
        /// <returns> Retorna el alto minimo del row del treelist</returns>
        private int GetRowHeight() {
            // RowHeight can be at or below MinRowHeight, so MinRowHeight is the floor for the
            // spacing of the empty-area lines. This also keeps the step in PaintHorizontalLine
            // positive.
            int compensation = RowHeight;
            if (compensation <= MinRowHeight) {
                compensation = MinRowHeight;
            }
            return compensation;
        }
		/// <summary>
        /// Se encarga de pintar el background de la columna de color blanco para el empty space
		/// </summary>
		/// <param name="e"></param>
        private void PaintBackgroundColumColorEmptySpace(CustomDrawEmptyAreaEventArgs e) {
            foreach (ColumnInfo columnInfo in ViewInfo.ColumnsInfo.Columns) {
                if (columnInfo.Column != null) {
                    using (Brush brush = new SolidBrush(System.Drawing.Color.Transparent)) {
                        e.Graphics.FillRectangle(brush, columnInfo.Bounds.Left, ViewInfo.ViewRects.EmptyRows.Top, columnInfo.Bounds.Width, ViewInfo.ViewRects.EmptyRows.Bottom);
                    }
                }
            }
		}

		/// <summary>
        /// Dibuja linea horizontal
		/// </summary>
		/// <param name="e">Propiedades del control</param>
		/// <param name="rectangle">Rectangulo</param>
		/// <param name="pen">Propiedades del dibujo</param>
        private void PaintHorizontalLine(CustomDrawEmptyAreaEventArgs e, Rectangle rectangle, Pen pen) {
            int left = ViewInfo.ViewRects.ClipRectangle.Left;
			int rowHeight = GetRowHeight();
			int top = rectangle.Top + rowHeight - 1;
			// Lines repeat every rowHeight + 1 pixels, one row plus its one-pixel grid line. The
			// first line sits on the last pixel of the first empty row. With a row height of 20
			// and an area starting at 100, lines fall at 119, 140, 161 and so on while below
			// rectangle.Bottom.
			while (top < rectangle.Bottom) {
                e.Graphics.DrawLine(pen, left, top, ViewInfo.EmptyArea.Right, top);
                top += (rowHeight + 1);
            }
        }

		/// <summary>
        /// Pinta horizontal lines del control
		/// </summary>
		/// <param name="e">Propiedades del control</param>
		/// <param name="pen">Propiedades del dibujo</param>
		private void PaintHorizontalLines(CustomDrawEmptyAreaEventArgs e, Pen pen) {
            if (OptionsView.ShowHorzLines) {
                PaintHorizontalLine(e, ViewInfo.ViewRects.EmptyRows, pen);
            }
        }

		/// <summary>
        /// Pinta horizontal lines del espacio vacio (los dibuja a nivel de row info ya que en el vacio no existen prototipicamente lineas)
		/// </summary>
		/// <param name="e">Propiedades del control</param>
		/// <param name="pen">Propiedades del dibujo</param>
		private void PaintHorizontalLinesEmptySpace(CustomDrawEmptyAreaEventArgs e, Pen pen) {
			if (OptionsView.ShowHorzLines) {

                foreach (RowInfo row in ViewInfo.RowsInfo.Rows) {

                    int y = row.Bounds.Bottom - 1;
                    if (ViewInfo.ColumnsInfo.ColumnsCount > 0) {
                        // Each visible row's bottom line is extended into the space to the right
                        // of the last column. This is done only when at least one column exists.
                        e.Graphics.DrawLine(pen, ViewInfo.ViewRects.EmptyBehindColumn.Left, y, ViewInfo.ViewRects.EmptyBehindColumn.Right, y);
                    }
				}
            }
		}
		
		/// <summary>
        /// Pinta vertical lines del espacio vacio (los dibuja a nivel de ColumnInfo ya que en el empty space no estan dibujadas prototipicamentamente las lineas)
		/// </summary>
		/// <param name="e">Propiedades del control</param>
		/// <param name="pen">Propiedades del dibujo</param>
        private void PaintVerticalLinesEmptySpace(CustomDrawEmptyAreaEventArgs e, Pen pen) {
			if (OptionsView.ShowVertLines) {

                foreach (ColumnInfo columnInfo in ViewInfo.ColumnsInfo.Columns) {
					// Bounds.Right - 1 is the last pixel of each column, where its vertical grid
					// line falls, continued down through the empty rows.
					int x = columnInfo.Bounds.Right - 1;
					e.Graphics.DrawLine(pen, x, ViewInfo.ViewRects.EmptyRows.Top, x, ViewInfo.ViewRects.EmptyRows.Bottom);
				}
            }
        }
        #endregion

	}

    #region Custom operations for the JalrerexTreeControl
    /// <summary>
    /// Clase encargada de setear los indices absolutos en el tag de todos los nodos del treelist
    /// </summary>
    public class SetTreeAbsolutsIndexes : TreeListOperation {
        private int index;

        public SetTreeAbsolutsIndexes() : base() {
            this.index = 0;
        }

        public override void Execute(TreeListNode node) {
            // This overwrites any Tag the node already carried with its running index.
            node.Tag = index++;
            return;
        }
    }
    #endregion
}
