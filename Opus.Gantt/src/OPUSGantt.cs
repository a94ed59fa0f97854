/*
 * A Gantt chart control built on GanttChartView that keeps its bar area in step with a DevExpress
 * TreeList and turns mouse gestures into task edits. On mouse down it records hitInfoStarted,
 * startPoint, indexVinculoInicio and the editing flag. While the mouse moves, the drawing helpers
 * paint dashed reversible frames in screen coordinates, tracked through atTareaDependencia and
 * atVinculo. On mouse up, EndMouseOperation reads those saved values and refreshes the tree's data
 * source. Date and pixel helpers convert between chart positions, scale resolution and working
 * hours. Other methods draw hatching for non-working periods straight onto the chart window, place
 * the inline edit TextBox and raise the presentation, editor and position events.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Globalization;
using Opus.Gantt.Properties;

namespace Opus.Gantt
{
	[ToolboxItem(false)]
	public partial class OPUSGantt : GanttChartView
	{
		/// <summary>
		/// Raised by InsertaTextBox when the focused tree node is not a work node and a handler is
		/// attached.
		/// </summary>
		public event EventHandler ShowDialogoPresentacion;
		/// <summary>
		/// Raised by InsertaTextBox when no edit is in progress and the texto field equals the
		/// EDICION message.
		/// </summary>
		public event EventHandler HideEditor;
		/// <summary>
		/// Raised when the chart's context menu opens over a bar point; it carries posicionEnNodo,
		/// filled from the focused node's start value and the hit row's node id.
		/// </summary>
		public event PosicionGanttEventHandler PosicionGanttEvent;

		#region Atributos
		/// <summary>
		/// Inline editor created by InitTextEdicion; HabilitaEdicion and InsertaTextBox dereference
		/// it, so InitTextEdicion must run first.
		/// </summary>
		public System.Windows.Forms.TextBox txtEdicion;
		public Color colorBrush;
		/// <summary>
		/// Days in the current year by the culture's calendar, for example 365 or 366 in the
		/// Gregorian calendar; CalculaAnchoEscalaMenor divides it by 24 for scale type 0.
		/// </summary>
		private int diasEnEscala;
		/// <summary>
		/// Set on mouse down from the accumulated x and the client y; DibujaTarea(int, int) and
		/// MueveRectangulo measure the drag from here.
		/// </summary>
		private Point startPoint;
		private Point endPoint;
		/// <summary>
		/// Rectangle that MueveRectangulo and MueveMilestone redraw as the drag frame; OverTask
		/// shifts its X by the drag distance, and ArmaVinculo uses that X as the arrow's end.
		/// </summary>
		private Rectangle rectangulo;
		/// <summary>
		/// Reference date for GetNewStartFromRectangle and the major-scale tooltip; the constructor
		/// sets it six months after the current time.
		/// </summary>
		private DateTime startDrawedDate;
		/// <summary>
		/// Row under the pointer when a drag starts, or -1 for none; the status text shows it after
		/// the INICIO label.
		/// </summary>
		private int indexVinculoInicio;
		/// <summary>
		/// Row that OverTask last accepted, or -1 before any; the status text shows it after the
		/// FIN label.
		/// </summary>
		private int indexMarcado;
		private int horasJornadaLaboral;
		private float escalaHoras;
		/// <summary>
		/// Set to true by AgrandaRectangulo once x leaves the moveLeft..moveRight band; while it is
		/// true, StretchRectangle redraws only if OverTask succeeds.
		/// </summary>
		private bool agrandandoRectangulo;
		private double newWork;
		private HitTestInfo hitInfoVinculo;
		private double minHorasDibujo;
		/// <summary>
		/// Graphics taken from the chart's window handle by the direct-draw methods; a non-null
		/// value is what lets OcultarBarras and MostrarPeriodosNoTrabajables repaint when called
		/// with false.
		/// </summary>
		private Graphics g;
		private Point endDragPoint;
		private Pen pen;
		private Point startDragPoint;
		/// <summary>
		/// Hit test for the drop end of a drag; OverTask, MueveRectangulo, ArmaVinculo and
		/// ClickOverTask read it.
		/// </summary>
		private HitTestInfo endHitTest;
		/// <summary>
		/// End x of the current drag in chart pixels; MueveRectangulo, EndMouseOperation and the
		/// non-working-period loop each overwrite it.
		/// </summary>
		private int posicionFinal;
		private HitTestInfo mouseDownInfo;
		/// <summary>
		/// Scale factor for the TaskID column width and the edit box width; for example, a column
		/// width of 40 at zoom 1.25 gives 50 pixels.
		/// </summary>
		private float zoom;
		private IOPUSGantt controller;
		#endregion

        private float Zoom
        {
            get { return this.zoom; }
            set { this.zoom = value; }
        }

		#region Constructor
		public OPUSGantt()
		{
			// InitializeComponent must come first, because InicializaEventos subscribes to
			// treeList and styles menus that the designer code creates.
			InitializeComponent();
			InicializaEventos();
			diasEnEscala = Application.CurrentCulture.DateTimeFormat.Calendar.GetDaysInYear(DateTime.Now.Year);
			startDrawedDate = DateTime.Now.AddMonths(6);
			// -1 means no row in all three indices; the status text and the mouse handlers test
			// for it.
			indexVinculoInicio = -1;
			indexMarcado = -1;
			selectedIndexTask = -1;

			// Valores por defecto
			escalaHoras = OPUSGanttSettings.Default.DefaultMarkingScale;
		}
		#endregion

		#region Propiedades
		/// <summary>
		/// Permite establecer un controlador del control
		/// </summary>
		public IOPUSGantt Controller
		{
			get { return this.controller; }
			set
			{
				try
				{
					controller = value;
				}
				catch (Exception e)
				{
					throw e;
				}
			}
		}
		#endregion

		#region Métodos

		/// <summary>
		/// Inicializa el control.
		/// </summary>
		/// <param name="treeListControl">Aconseja no crear el TL desde el diseñador!!!</param>
		public void Init(TreeList treeListControl)
		{
			try
			{
				// Applies the DiasConHoras scale as both the numbered and the selected scale,
				// using the stored preferences.
				InicializacionControl();
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Inicializa el control.
		/// Inicializa los elementos del control. 
		/// </summary>
		public void InicializacionControl()
		{
			try
			{
				// Establece las escalas iniciales
				SetEscalaNumerada((int)EscalaTiempoGantt.DiasConHoras, OPUSGanttSettings.Default.PrefNumeradas);
				// The 0 and 1 arguments are passed as given; the same pair is used again in
				// InicializaEdicionGantt, so both paths start from the same scale state.
				SetEscalaSeleccionada((int)EscalaTiempoGantt.DiasConHoras, 0, 1, OPUSGanttSettings.Default.PrefNormales);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Inicializa los eventos del control.
		/// </summary>
		public void InicializaEventos()
		{
			try
			{
				// The Tag marks this control as the Gantt kind of finished presentation element.
				this.Tag = TPElementoFinalizadoControlPresentacion.Gantt;

                // Eventos del tl.
                this.treeList.RowHeightChanged += new EventHandler(this.TreeList_RowHeightChanged);
                // Collapse, expand and top-row changes all end in RefreshGantt, so the chart rows
                // stay aligned with the visible tree rows.
                this.treeList.BeforeFocusNode += TreeList_BeforeFocusNode;
                this.treeList.ColumnWidthChanged += TreeList_ColumnWidthChanged;
                this.treeList.ColumnPositionChanged += TreeList_ColumnPositionChanged;
                this.treeList.AfterCollapse += OPUSGantt_AfterCollapseOrExpand;
				this.treeList.AfterExpand += OPUSGantt_AfterCollapseOrExpand;
				this.treeList.TopVisibleNodeIndexChanged += OPUSGantt_TopVisibleNodeIndexChanged;
                this.treeList.EditorShowingEvent += this.TreeList1_EditorShowingEvent;

                // Reset runs before styling so the appearance values below are applied to the
                // reset areas.
                this.Reset();
				
				// The main area and each of the three scale header areas get the same border
				// alignment, border colour and line colour; the header areas also get the theme's
				// time-scale and current-cell colours.
				this.GanttChartArea.Appearance.HeaderPanelBorderAlignment = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                this.GanttChartArea.Appearance.HeaderPanelBorderColor = Estilo.HeaderBorderColor;
				this.GanttChartArea.Appearance.LineColor = Estilo.GridForeColor;

				this.GanttChartAreaHourScaleArea.Appearance.HeaderPanelBorderAlignment = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                this.GanttChartAreaHourScaleArea.Appearance.HeaderPanelBorderColor = Estilo.HeaderBorderColor;
                this.GanttChartAreaHourScaleArea.Appearance.LineColor = Estilo.GridForeColor;
				this.GanttChartAreaHourScaleArea.Appearance.HeaderPanel.BackColor = Tema.OPUSTimeScaleBackColor;
				this.GanttChartAreaHourScaleArea.Appearance.HeaderPanel.BackColor2 = Tema.OPUSTimeScaleBackColor;

				this.GanttChartAreaHourScaleArea.Appearance.Header.BackColor = Tema.OpusCurrentCellBackColor;
				this.GanttChartAreaHourScaleArea.Appearance.Header.BackColor2 = Tema.OpusGanttNonCurrentCellBackColor;

				this.GanttChartAreaDayScaleArea.Appearance.HeaderPanelBorderAlignment = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                this.GanttChartAreaDayScaleArea.Appearance.HeaderPanelBorderColor = Estilo.HeaderBorderColor;
                this.GanttChartAreaDayScaleArea.Appearance.LineColor = Estilo.GridForeColor;
				this.GanttChartAreaDayScaleArea.Appearance.HeaderPanel.BackColor = Tema.OPUSTimeScaleBackColor;
				this.GanttChartAreaDayScaleArea.Appearance.HeaderPanel.BackColor2 = Tema.OPUSTimeScaleBackColor;

				this.GanttChartAreaDayScaleArea.Appearance.Header.BackColor = Tema.OpusCurrentCellBackColor;
				this.GanttChartAreaDayScaleArea.Appearance.Header.BackColor2 = Tema.OpusGanttNonCurrentCellBackColor;

				this.GanttChartAreaMonthScaleArea.Appearance.HeaderPanelBorderAlignment = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                this.GanttChartAreaMonthScaleArea.Appearance.HeaderPanelBorderColor = Estilo.HeaderBorderColor;
                this.GanttChartAreaMonthScaleArea.Appearance.LineColor = Estilo.GridForeColor;
				this.GanttChartAreaMonthScaleArea.Appearance.HeaderPanel.BackColor = Tema.OPUSTimeScaleBackColor;
				this.GanttChartAreaMonthScaleArea.Appearance.HeaderPanel.BackColor2 = Tema.OPUSTimeScaleBackColor;

				this.GanttChartAreaMonthScaleArea.Appearance.Header.BackColor = Tema.OpusCurrentCellBackColor;
				this.GanttChartAreaMonthScaleArea.Appearance.Header.BackColor2 = Tema.OpusGanttNonCurrentCellBackColor;

				// Avisa que está habilitado el autopositioning, para indicarle que no actualice la 
				// edición por su lado.
				treeList.OptionsBehavior.AutoPopulateColumns = true;

                // Ajusta el menú contextual
                menuContextual.BackColor = Tema.BackgroundColor;
                // The context menu and its presentation and scales entries take the theme's
                // background and selection colours so they match the chart.
                menuContextual.ForeColor = Tema.SelectionForeColor;
                menuPresentacion.BackColor = Tema.BackgroundColor;
                menuPresentacion.ForeColor = Tema.SelectionForeColor;
                menuPresentacion.Image = Resources.marcaPresentacion;
                menuEscalas.BackColor = Tema.BackgroundColor;
                menuEscalas.ForeColor = Tema.SelectionForeColor;
            }
            catch (Exception e)
			{
				throw e;
			}
		}

		public void InicializaEdicionGantt()
		{
			try
			{
				// Row info display is turned off, and then the same DiasConHoras scales as
				// InicializacionControl are reapplied.
				DisableShowGanttRowsInfo();
				SetEscalaNumerada((int)EscalaTiempoGantt.DiasConHoras, OPUSGanttSettings.Default.PrefNumeradas);
				SetEscalaSeleccionada((int)EscalaTiempoGantt.DiasConHoras, 0, 1, OPUSGanttSettings.Default.PrefNormales);
				// Muestra tooltip con las fechas
				TituloEscalaMayorToolTipController escalaMayor = ToolTipController.DefaultController as TituloEscalaMayorToolTipController;
				// The "as" cast gives null when the default tooltip controller is another type; in
				// that case the start date is not passed on.
				if (escalaMayor != null)
				{
					escalaMayor.StartDrawedDate = startDrawedDate;
				}
				escalaMayor = null;

				// Each call adds another MouseDown subscription, so the handler runs once for
				// every time this method has been called.
				GanttChartCurrentDateScrollBar.MouseDown += new MouseEventHandler(this.GanttChartCurrentDateScrollBar_MouseDown);
            }
            catch (Exception e)
			{
				throw e;
			}
		}

        /// <summary>
        /// Obtiene el nombre de la actividad.
        /// </summary>
        /// <returns>Devuelve el nombre de la actividad.</returns>
        private string ObtieneActividad(int index)
        {
            // Returns an empty string for index -1, for a chart row with no tree node, or for an
            // empty name. Otherwise it maps the visible chart row to a row index, finds the tree
            // node at that visible index and reads its NAME column.
            string nodeName = "";
            try
            {
                if (index == -1) return nodeName;

                int rowIndex = GanttChartArea.Rows.RowIndexFromVisibleRow(index);
                if ((rowIndex != 0) || (rowIndex != -1))
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = treeList.FindNodeByVisibleIndex(rowIndex);
                    if (node == null) return nodeName;
                    DevExpress.XtraTreeList.Columns.TreeListColumn column = this.treeList.Columns[Objetos.Field.NAME];
                    // Convert.ToString turns a null cell value into an empty string, so the
                    // caption never shows the word null.
                    nodeName = Convert.ToString(node.GetValue(column));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return nodeName;
        }

        /// <summary>
        /// Avisa del estado del editor por medio del texto de la barra de estado.
        /// </summary>
        private string ArmaTextoStatusBar(int rowIndex, System.DateTime fechaSeleccionada)
        {
            // With no chart rows the status text stays empty.
            string textoPosicion = "";
            if (GanttChartArea.Rows.Count > 0)
            {
                string nombreActividad = "";
                // The argument is used as a pointer coordinate and resolved to a row with
                // RowIndexByPoint; ActualizaEstadoEditor passes the field y.
                int index = RowIndexByPoint(rowIndex);
                if ((index != -1))
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = treeList.FindNodeByVisibleIndex(index);
                    if (node != null)
                    {
                        DevExpress.XtraTreeList.Columns.TreeListColumn column = this.treeList.Columns[Objetos.Field.NAME];
                        nombreActividad = Convert.ToString(node.GetValue(column));
                    }
                }

                // The conditional covers only the part after "Fijo:". When the tree list has
                // focus, it shows EDICION_DESACTIVADA. Otherwise it shows INICIO,
                // indexVinculoInicio, " - ", FIN and indexMarcado; for example, indices 3 and -1
                // give INICIO + "3 - " + FIN + "-1". The date uses the culture's short date format
                // "d".
                textoPosicion = " || " + nombreActividad + " || " + fechaSeleccionada.ToString("d") +
                    " || Fijo: " + (treeList.Focused ? ConstantesOpusGantt.Mensajes.EDICION_DESACTIVADA : "" +
                    ConstantesOpusGantt.Mensajes.INICIO + this.indexVinculoInicio + " - " + ConstantesOpusGantt.Mensajes.FIN + this.indexMarcado);
            }
            return textoPosicion;
        }
        #endregion

        #region Manejadores de Eventos

        /// <summary>
        /// Repinta el diagrama de Gantt.
        /// </summary>
        public void RefreshGantt()
		{
			// Recomputes the scroll bar's visible range, updates and rebinds the tree, and
			// invalidates the chart. Only when there are nodes and the column view has column info
			// does it also align the top row and fix the TaskID column width. Any exception is
			// ignored, so the event handlers that call this never see it fail.
			try
			{
				GanttChartCurrentDateScrollBar.RecalcVisibleRange();
				treeList.Update();
				treeList.RefreshDataSource();
				GanttChartArea.Invalidate(true);

				ColumnViewInfo cvi = (columnView1.ViewInfo as ColumnViewInfo);
				if (((treeList.AllNodesCount > 0)) && (cvi != null) && ((cvi.ColumnsInfo != null) && (searchControl1 != null)))
				{
					// Copies the tree's top visible node index so the first chart row matches the
					// first tree row after a scroll or collapse.
					GanttChartArea.TopVisibleRowIndex = treeList.TopVisibleNodeIndex;

					columnView1.Invalidate();

                    // Min and max width are set to the same value, which fixes the TaskID column
                    // at NumberColumnWidth times Zoom; for example 40 × 1.5 gives 60 pixels.
                    GanttChartArea.Columns["TaskID"].MinWidth = Convert.ToInt32(OPUSGanttSettings.Default.NumberColumnWidth * this.Zoom);
					GanttChartArea.Columns["TaskID"].MaxWidth = Convert.ToInt32(OPUSGanttSettings.Default.NumberColumnWidth * this.Zoom);
				}
            }
            catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Repinta el diagrama de Gant y sus encabezados
		/// </summary>
		public void Repaint()
		{
			try
			{
				// Invalidate(true) also invalidates child controls, so the bars and all three
				// time-scale headers repaint together.
				GanttChartArea.Invalidate(true);
				GanttChartAreaDayScaleArea.Invalidate(true);
				GanttChartAreaHourScaleArea.Invalidate(true);
				GanttChartAreaMonthScaleArea.Invalidate(true);
				ColumnViewInfo cvi = (columnView1.ViewInfo as ColumnViewInfo);
				if (cvi != null && cvi.ColumnsInfo != null)
				{
					columnView1.Invalidate();
				}
				// WM_SETREDRAW with a wParam of 1 re-enables drawing on the tree list's window,
				// and Refresh then repaints it at once.
				SendMessage(treeList.Handle, WM_SETREDRAW, 1, 0); treeList.Refresh();
				treeList.FixedLineWidth = 0;
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Dibuja el rectángulo de arrastre.
		/// </summary>
		/// <param name="x">Coordenada X</param>
		/// <param name="y">Coordenada Y</param>
		private void DibujaTarea(int x, int y)
		{
			// The drag frame runs from startPoint to (x, y). Min and Abs keep the width and height
			// positive when dragging left or up; for example, start (100,40) and end (60,70) give
			// the rectangle (60,40,40,30). DrawReversibleFrame works in screen coordinates, so the
			// new rectangle is stored after RectangleToScreen, and the next call draws over that
			// stored frame.
			try
			{
				visioArea = AreaType.Gantt;
				endPoint.X = x;
				endPoint.Y = y;
				Rectangle rect = new Rectangle(Math.Min(startPoint.X, endPoint.X),
					Math.Min(startPoint.Y, endPoint.Y), Math.Abs(startPoint.X - endPoint.X), Math.Abs(startPoint.Y - endPoint.Y));

				// The old frame is redrawn before and after the invalidate, then the new frame is
				// drawn; the order keeps one visible frame while the chart repaints underneath.
				ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.FromArgb(40, Color.White), FrameStyle.Dashed);
				GanttChartArea.Invalidate();
				ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.Black, FrameStyle.Dashed);
				atTareaDependencia = GanttChartArea.RectangleToScreen(rect);
				ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.FromArgb(40, Color.White), FrameStyle.Dashed);
			}
			catch (Exception e)
			{
			}

		}

		/// <summary>
		/// Marca la tarea como "seleccionada".
		/// </summary>
		/// <param name="x">Coordenada X</param>
		/// <param name="y">Coordenada Y</param>
		private void MueveRectangulo(int x, int y)
		{
			try
			{
				// The horizontal resize cursor shows while a bar is moved. posicionInicial and
				// posicionFinal hold the drag start and current x, which OverTask uses to shift
				// rectangulo.
				Cursor.Current = Cursors.SizeWE;
				this.posicionInicial = startPoint.X;
				endPoint.X = x;
				endPoint.Y = y;
				this.posicionFinal = endPoint.X;
				// OverTask comes first in this condition, so it runs on every call and updates
				// endDragPoint, indexMarcado and rectangulo.X. The frame stays where it is when
				// OverTask fails, when the drag goes left of its start, past endHitTest's X plus 3
				// pixels, or below endHitTest's YEnd, or when the control is neither editing nor
				// has data events enabled.
				if (!this.OverTask(this.ObtieneFechaSegunEscala(this.moveStart), this.indexVinculoInicio) || (this.posicionInicial > endPoint.X) || (endPoint.X > endHitTest.GanttChartPoint.X + 3) || (endPoint.Y > endHitTest.GanttChartPoint.YEnd) || (!this.Editing && !IsDataEventsEnabled))
				{
					atDependencia = GanttChartArea.RectangleToScreen(atTareaDependencia);
				}
				else
				{
					ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.FromArgb(40, Color.White), FrameStyle.Dashed);
					GanttChartArea.Invalidate(true);
					ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.Black, FrameStyle.Dashed);
					atTareaDependencia = GanttChartArea.RectangleToScreen(rectangulo);
					ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.Black, FrameStyle.Dashed);
				}
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Marca la tarea como "seleccionada".
		/// </summary>
		private void SetMoveInfo(HitTestInfo hitInfo)
		{
			try
			{
				// Stores the bar's start x and snaps moveStart to the scale resolution. It then
				// reads END_FECHA and WORK for the hit row from NewData. moveDifference is the bar
				// width in pixels; for example, X 120 and XEnd 216 give 96. A failed cast stops
				// the sequence, and the fields after it keep their earlier values.
				this.movePosicionFechaInicio = hitInfo.GanttChartPoint.X;
				moveStart = ObtieneFechaSegunEscala(moveStart);
				moveFinish = (DateTime)this.treeList.NewData.Rows[hitInfo.Row.Index][Objetos.Field.END_FECHA];
				moveWork = Convert.ToDouble(this.treeList.NewData.Rows[hitInfo.Row.Index][Objetos.Field.WORK]);
				moveDifference = Math.Abs(hitInfo.GanttChartPoint.X - hitInfo.GanttChartPoint.XEnd);
			}
			catch (Exception e)
			{
			}
		}



		/// <summary>
		/// Marca la tarea como "seleccionada".
		/// </summary>
		private void MueveRectangulo(Rectangle renctangulo)
		{
			try
			{
				// Like the redraw branch of MueveRectangulo(int, int), but it always moves the
				// frame to rectangulo.
				atDependencia = GanttChartArea.RectangleToScreen(atTareaDependencia);
				ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.FromArgb(40, Color.White), FrameStyle.Dashed);
				GanttChartArea.Invalidate(true);
				ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.Black, FrameStyle.Dashed);
				atTareaDependencia = GanttChartArea.RectangleToScreen(rectangulo);
				ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.Black, FrameStyle.Dashed);
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Marca la tarea como "seleccionada".
		/// </summary>
		private void MueveMilestone(Rectangle renctangulo)
		{
			try
			{
				// Same frame update as MueveRectangulo(Rectangle), used for milestone drags.
				atDependencia = GanttChartArea.RectangleToScreen(atTareaDependencia);
				ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.FromArgb(40, Color.White), FrameStyle.Dashed);
				GanttChartArea.Invalidate(true);
				ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.Black, FrameStyle.Dashed);
				atTareaDependencia = GanttChartArea.RectangleToScreen(rectangulo);
				ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.Black, FrameStyle.Dashed);
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Dibuja el rectángulo superior.
		/// </summary>
		/// <param name="x">Coordenada X</param>
		/// <param name="y">Coordenada Y</param>
		private void DibujaTarea(int x, int y, HitTestInfo hitInfo)
		{
			try
			{
				// The frame starts at the task's current work point and ends at x. Its top is the
				// task's TaskInfoStartY and its height is the row height less 4; for example, a
				// row spanning y 100 to 124 gives a frame 20 pixels high, and a start of 80 with x
				// 200 gives a width of 120.
				visioArea = AreaType.Gantt;
				int alto = hitInfo.RowInfo.EndY - hitInfo.RowInfo.StartY;
				Rectangle rect = new Rectangle(hitInfo.TaskInfo.CurrentWorkPoint.X, hitInfo.TaskInfo.ViewInfo.TaskInfoStartY, x - hitInfo.TaskInfo.CurrentWorkPoint.X, alto - 4);

				ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.FromArgb(40, Color.White), FrameStyle.Dashed);
				ControlPaint.DrawReversibleFrame(atVinculo, Color.FromArgb(40, Color.White), FrameStyle.Dashed);
				GanttChartArea.Invalidate(true);
				ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.Black, FrameStyle.Dashed);
				ControlPaint.DrawReversibleFrame(atVinculo, Color.Black, FrameStyle.Dashed);
				// atTareaDependencia and atVinculo are set to the same screen rectangle, so both
				// frames move together.
				atTareaDependencia = GanttChartArea.RectangleToScreen(rect);
				atVinculo = GanttChartArea.RectangleToScreen(rect);
				ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.Black, FrameStyle.Dashed);
				ControlPaint.DrawReversibleFrame(atVinculo, Color.Black, FrameStyle.Dashed);
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Dibuja la barra tarea al paso del mouse.
		/// </summary>
		/// <param name="x"></param>
		private void DrawRectangle(int x)
		{
			try
			{
				// Draws a preview bar only when the field y lies over a row. The bar starts at x 0
				// and HorzOffset and has TaskBarHeight; its width is x plus MinimumTaskWidth,
				// capped at the chart width. For example, x 300 and a minimum of 10 on a 250-pixel
				// chart give 250.
				int low, high;
				int alto;
				int ancho;
				visioArea = AreaType.Gantt;
				low = RowIndexByPoint(y);
				if (low != -1)
				{
					rectTareas.X = 0;
					rectTareas.Y = GanttChartArea.HorzOffset;
					alto = TaskBarHeight;
					ancho = x + OPUSGanttSettings.Default.MinimumTaskWidth;
					if (ancho > GanttChartArea.Width)
					{
						ancho = GanttChartArea.Width;
					}
					rectTareas.Width = ancho;
					rectTareas.Height = alto;
					//Convert to screen coordinates.
					rectTareas = GanttChartArea.RectangleToScreen(rectTareas);
					// The frame is redrawn only when its screen rectangle differs from the one
					// drawn last, which avoids flicker when the mouse stays on the same pixel.
					if (rectTareas != rectTareasViejo)
					{
						//Draw the new rectangle by calling DrawReversibleFrame.
						ControlPaint.DrawReversibleFrame(rectTareas, Color.FromArgb(40, Color.White), FrameStyle.Dashed);
						GanttChartArea.Invalidate();
						//Hide the currently hidden rectangle.
						ControlPaint.DrawReversibleFrame(rectTareas, Color.Black, FrameStyle.Dashed);
						//Set the currently hidden rectangle to the current rectangle.
						rectTareasViejo = rectTareas;
					}
				}
			}
			catch (Exception e)
			{
			}
		}

		private void StretchRectangle(Rectangle rectangulo)
		{
			try
			{
				// With ||, OverTask runs only while agrandandoRectangulo is true. It is tested
				// with moveFinish snapped to the scale, on the row where the drag began.
				if (!agrandandoRectangulo || this.OverTask(ObtieneFechaSegunEscala(moveFinish), this.indexVinculoInicio))
				{
					//Convert to screen coordinates.
					atDependencia = GanttChartArea.RectangleToScreen(atTareaDependencia);
					ControlPaint.DrawReversibleFrame(atDependencia, Color.FromArgb(40, Color.White), FrameStyle.Dashed);
					GanttChartArea.Invalidate(true);
					ControlPaint.DrawReversibleFrame(atDependencia, Color.Black, FrameStyle.Dashed);
					atTareaDependencia = GanttChartArea.RectangleToScreen(rectangulo);
					ControlPaint.DrawReversibleFrame(atTareaDependencia, Color.Black, FrameStyle.Dashed);
				}
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Aumenta el tamaño del rectángulo.
		/// </summary>
		/// <param name="hi"></param>
		private void AgrandaRectangulo(HitTestInfo hi)
		{
			try
			{
				// The resize cursor is set only while the pointer is not over a dependency; the
				// check below can then clear overDependency for the rest of this call.
				if (!this.overDependency)
				{
					this.Cursor = Cursors.SizeWE;
				}
				visioArea = AreaType.Gantt;
				// overDependency is cleared when y is more than 10 pixels below the bar's YEnd,
				// when x is less than 10 pixels past the bar start or the baseline finish, or when
				// x is past a point 10 pixels before any slack or work marker whose position is
				// greater than zero. For example, a bar starting at 100 with x at 105 clears it.
				if ((hi.GanttChartPoint.YEnd + 10 < y) || (hi.GanttChartPoint.X + 10 > x) || (hi.GanttChartPoint.XBaselineFinish + 10 > x) || ((hi.GanttChartPoint.XSlackStart > 0) && (hi.GanttChartPoint.XSlackStart - 10 < x)) || ((hi.GanttChartPoint.XSlackFinish > 0) && (hi.GanttChartPoint.XSlackFinish - 10 < x)) || ((hi.GanttChartPoint.XWorkStart > 0) && (hi.GanttChartPoint.XWorkStart - 10 < x)) || ((hi.GanttChartPoint.XWorkFinish > 0) && (hi.GanttChartPoint.XWorkFinish - 10 < x)))
				this.overDependency = false;
				// 24 / 8 is integer division and gives 3, so the factor is 3 × 60 × 0.5 = 90; a
				// moveDifference of 2 makes the minimum drawing span 180.
				this.minHorasDibujo = (24 / 8 * 60 * 0.5) * this.moveDifference;
				// Stops for hit row index 1, and for interruption or work rows when y is above the
				// bar's YEnd or above YStart plus 5, so those rows are never stretched from inside
				// the bar.
				if ((hi.Row.Index == 1) || ((GanttChartArea.Rows[RowIndexByPoint(y)].Cells[Objetos.Field.TYPE].Value.Equals((int)Objetos.Type.INTERRUPTION) || GanttChartArea.Rows[RowIndexByPoint(y)].Cells[Objetos.Field.TYPE].Value.Equals((int)Objetos.Type.WORK)) && (y < hi.GanttChartPoint.YEnd)) || ((GanttChartArea.Rows[RowIndexByPoint(y)].Cells[Objetos.Field.TYPE].Value.Equals((int)Objetos.Type.INTERRUPTION) || GanttChartArea.Rows[RowIndexByPoint(y)].Cells[Objetos.Field.TYPE].Value.Equals((int)Objetos.Type.WORK)) && (y < hi.GanttChartPoint.YStart + 5)))
				return;
				// Leaving the moveLeft..moveRight band switches to enlarging mode, which
				// StretchRectangle checks.
				if ((x < moveLeft) || (x > moveRight))
				{
					this.Cursor = Cursors.SizeWE;
					this.agrandandoRectangulo = true;
				}

				// A preview is drawn only if x is at least minHorasDibujo past moveLeft and no
				// further than moveRight, the pointer is still over a dependency, and the current
				// cursor is the resize cursor.
				if ((x >= moveLeft + this.minHorasDibujo) && (x <= moveRight) && this.overDependency && (Cursor.Current == Cursors.SizeWE))
				{
					this.DrawRectangle(x);
				}
			}
			catch (Exception e)
			{
			}
		}

		private DateTime GetNewStartFromRectangle(Rectangle rectangulo)
		{
			// Returns DateTime.MinValue if any step throws, so callers must treat that value as no
			// result.
			DateTime dt = DateTime.MinValue;
			try
			{
				// InicializaEventos sets AutoPopulateColumns to true, so this normally uses
				// CalculaAnchoEscalaMenor rather than the hour scale's cell time span.
				double anchoEscalaMenor = this.treeList.OptionsBehavior.AutoPopulateColumns
					? CalculaAnchoEscalaMenor() : GanttChartAreaHourScaleArea.GetCellTimeSpan(GanttChartAreaHourScale.AddHeaderElements[0].MinVisibleHeaderElementIndex).TotalDays;
				// Days = round((Left − startDrawedDate's day of year × width) / width), counted
				// from 1 January of startDrawedDate's year. For example, a width of 24, day of
				// year 10 and Left 480 give (480 − 240) / 24 = 10, which is 11 January. Math.Round
				// rounds halves to the even number.
				double dias = Math.Round(((rectangulo.Left - (startDrawedDate.DayOfYear * anchoEscalaMenor)) / anchoEscalaMenor), 0);
				int doy = Convert.ToInt32(dias);
				dt = new DateTime(startDrawedDate.Year, 1, 1);
				dt = dt.AddDays(doy);
			}
			catch (Exception e)
			{
			}

			return dt;
		}

		/// <summary>
		/// Determina si el puntero del mouse está situado en el inicio de otra actividad.
		/// </summary>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		private bool OverTask(DateTime dateTime, Int32 rowIndex)
		{
			// Only Row and RowShow hit tests on startHitTest count. A null startHitTest or any
			// other hit-test kind returns false and changes nothing.
			bool overTask = false;
			if (startHitTest != null)
			{
				switch (startHitTest.CalendarHitTestInfo.HitTest)
				{
					case CalendarHitTest.RowShow:
					case CalendarHitTest.Row:
						// The new start is the end hit's date when the click falls on a task of
						// that row group, and otherwise the start hit's date. The finish is worked
						// out from the row's first cell and placed as the end of the link drag.
						DateTime newStart = ClickOverTask(rowIndex, dateTime) ? endHitTest.CalendarHitTestInfo.Time.Date : startHitTest.CalendarHitTestInfo.Time.Date;
						DateTime newFinish = GetFinish(newStart, startHitTest.RowInfo.CellInfo[0].Value as DateTime?);
						this.endDragPoint = new Point(this.GetXLocationTxtEdicion(newFinish), startHitTest.GanttChartPoint.Y);

						indexMarcado = rowIndex;
						overTask = true;
						// Shifts rectangulo by the drag distance. When dateTime is on or after the
						// start date, it also adds 24 pixels per whole day plus 1; for example, a
						// drag from 100 to 130 with dateTime two days later adds 30 + 49.
						rectangulo.X = rectangulo.X - (posicionInicial - posicionFinal) +
							((dateTime >= startHitTest.CalendarHitTestInfo.Time.Date) ? (Convert.ToInt32(dateTime.Subtract(startHitTest.CalendarHitTestInfo.Time.Date).TotalDays) * 24) + 1 : 0);
						break;
				}
			}

			return overTask;
		}

		private void ArmaVinculo()
		{
			// Each call builds a new dotted pen with a round start and an arrow end for the link
			// being dragged.
			this.pen = new Pen(Tema.ForeColorContents, 1.5f);
			this.pen.StartCap = LineCap.Round;
			this.pen.EndCap = LineCap.ArrowAnchor;
			this.pen.DashStyle = DashStyle.Dot;
			// When the start row index is above 1 and the dragged rectangle is right of the start
			// bar, the arrow runs from the start bar's end to the rectangle. Both points sit at
			// the vertical middle of their rows; for example, a 20-pixel row puts them at Y + 10.
			if ((this.startHitTest.Row.Index > 1) && this.rectangulo.X > this.startHitTest.GanttChartPoint.X)
			{
				startDragPoint = new Point(this.startHitTest.GanttChartPoint.XEnd, this.startHitTest.GanttChartPoint.Y + (this.startHitTest.RowInfo.EndY - this.startHitTest.RowInfo.StartY) / 2);

				endDragPoint = new Point(this.rectangulo.X, this.endHitTest.GanttChartPoint.Y + (this.endHitTest.RowInfo.EndY - this.endHitTest.RowInfo.StartY) / 2);
			}
			else
			{
				// Otherwise it counts whole days from the start row's first cell to the end hit's
				// date. The arrow ends (days − 1) × 24 pixels left of the start bar, or 24 when
				// that cell is null; for example, 3 days gives 48.
				int diasSeleccionados = this.startHitTest.RowInfo.CellInfo[0].Value != null ? Convert.ToInt32(this.endHitTest.CalendarHitTestInfo.Time.Date.Subtract((DateTime)this.startHitTest.RowInfo.CellInfo[0].Value).TotalDays) : 0;
				startDragPoint = new Point(this.endHitTest.GanttChartPoint.XEnd, this.startHitTest.GanttChartPoint.Y + (this.startHitTest.RowInfo.EndY - this.startHitTest.RowInfo.StartY) / 2);
				endDragPoint = new Point(this.startHitTest.GanttChartPoint.X - (this.startHitTest.RowInfo.CellInfo[0].Value != null ? (diasSeleccionados - 1) * 24 : 24),
					this.endHitTest.GanttChartPoint.Y + (this.endHitTest.RowInfo.EndY - this.endHitTest.RowInfo.StartY) / 2);
			}
		}

		/// <summary>
		/// Determina si el punto donde se ha hecho "click" está sobre la tarea actual.
		/// </summary>
		/// <param name="rowIndex"></param>
		/// <param name="clickDateTime"></param>
		/// <returns></returns>
		private bool ClickOverTask(Int32 rowIndex, DateTime clickDateTime)
		{
			// For work rows, the end hit's date is replaced by the row's START_FECHA and the
			// result is true. For other rows it walks down NewData while no row has matched and
			// each next row keeps the previous row's OUTLINE_LEVEL. A row matches when the click
			// date lies between its start and finish dates, both ends included.
			bool clickOver = false;
			DataRow dataRow = treeList.NewData.Rows[rowIndex];
			if (dataRow[Objetos.Field.TYPE].ToString() == Objetos.Type.WORK.ToString())
			{
				this.endHitTest.CalendarHitTestInfo.Time.Date = (DateTime)dataRow[Objetos.Field.START_FECHA];
				clickOver = true;
			}
			else
			{
				DateTime start, finish;
				do
				{
					start = (DateTime)dataRow[Objetos.Field.START_FECHA];
					finish = (DateTime)dataRow[Objetos.Field.END_FECHA];
					clickOver = (clickDateTime >= start.Date) && (clickDateTime <= finish.Date);
					dataRow = treeList.NewData.Rows[++rowIndex];

				} while (!clickOver && dataRow[Objetos.Field.OUTLINE_LEVEL].Equals(treeList.NewData.Rows[rowIndex - 1][Objetos.Field.OUTLINE_LEVEL]));
			}

			return clickOver;
		}

		/// <param name="habilita"></param>
		public void HabilitaEdicion(bool habilita)
		{
			// txtEdicion must already exist through InitTextEdicion; otherwise this throws a
			// NullReferenceException.
			txtEdicion.Enabled = habilita;
		}

		private void InitTextEdicion()
		{
			try
			{
				// Creates the hidden inline editor at (0,0), borderless and right-aligned, with
				// "0d" as text and a size of two cell heights by one cell height plus 5; for
				// example, a cell height of 20 gives 40 × 25. EnabledChanged and LocationChanged
				// share one handler.
				txtEdicion = new System.Windows.Forms.TextBox();
				txtEdicion.Location = new System.Drawing.Point(0, 0);
				txtEdicion.BackColor = Tema.BackgroundColor;
				// The text colour depends on whether the minutes duration-unit constant equals the
				// days prefix.
				txtEdicion.ForeColor = ConstantesOpusGantt.Pref_Normales.UNIDAD_DURACION_MINUTOS.Equals(ConstantesOpusGantt.Prefijo.DIAS) ? Tema.OpusMilestoneCompletedForeColor : Tema.OpusDescColumnForeColor;
				txtEdicion.BorderStyle = System.Windows.Forms.BorderStyle.None;
				txtEdicion.Text = "0d";
				txtEdicion.Name = NAME_GANTT_TXTBOX;
				txtEdicion.Size = new System.Drawing.Size(StaticConfig.ALTO_CELDA * 2, StaticConfig.ALTO_CELDA + 5);
				txtEdicion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				txtEdicion.EnabledChanged += new System.EventHandler(txtEdicion_LocationChanged);
				txtEdicion.LocationChanged += new System.EventHandler(txtEdicion_LocationChanged);
				txtEdicion.GotFocus += new System.EventHandler(txtEdicion_GotFocus);
				txtEdicion.KeyDown += new KeyEventHandler(txtEdicion_KeyDown);
				txtEdicion.Visible = false;
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Determina e indica el estado del editor.
		/// </summary>
		/// <param name="hitTestInfo"></param>
		/// <param name="editorIndex"></param>
		private void ActualizaEstadoEditor(HitTestInfo hitTestInfo, int editorIndex)
		{
			// The info caption is set when the hit area is named CALENDARAREA or is not a
			// TimeScaleHeaderArea; both branches also clear the VISOR_POR_ESCALAS_ACTIVADO
			// preference.
			if (hitTestInfo != null)
				if (hitTestInfo.CalendarHitTestInfo.Area != null)
				{
					if (hitTestInfo.CalendarHitTestInfo.Area.AreaName.Equals(Objetos.Field.CALENDARAREA))
					{
						ConstantesOpusGantt.Pref_Normales.VISOR_POR_ESCALAS_ACTIVADO = false;
						MuestraInfo(ObtieneFechaSegunEscala(hitTestInfo.CalendarHitTestInfo.Time.Date), hitTestInfo.RowInfo.Index);
					}
					else
					{
						if (!(hitTestInfo.CalendarHitTestInfo.Area is TimeScaleHeaderArea))
						{
							ConstantesOpusGantt.Pref_Normales.VISOR_POR_ESCALAS_ACTIVADO = false;
							MuestraInfo(ObtieneFechaSegunEscala(hitTestInfo.CalendarHitTestInfo.Time.Date), hitTestInfo.RowInfo.Index);
						}
					}
				}

			// Builds the status text from the field y, which ArmaTextoStatusBar resolves to a row,
			// and the hit date snapped to the scale.
			rportBrowserPanel.CaptionText = ArmaTextoStatusBar(y, this.ObtieneFechaSegunEscala(hitTestInfo.CalendarHitTestInfo.Time.Date));
		}

		/// <summary>
		/// Ajusta una fecha a la resolución de la escala de visualización seleccionada.
		/// </summary>
		/// <param name="dateTime">Fecha en que se ha hecho click</param>
		/// <returns>Devuelve la fecha ajustada</returns>
		private DateTime ObtieneFechaSegunEscala(DateTime dateTime)
		{
			// The hour scale's visible range interval picks the resolution: below 4 gives Hour,
			// otherwise Day.
			DateTime fecha = dateTime;
			int offset = 0;
			int intervalo = GanttChartAreaHourScaleArea.ViewInfo.GetVisibleRange().Interval;
			TimeResolution resolution = intervalo < 4 ? TimeResolution.Hour : TimeResolution.Day;

			try
			{
				switch (resolution)
				{
					case TimeResolution.Day:
						if (fecha.Date < dateTime.Date)
							offset = 1;
						// At Day resolution the time becomes startHitTest's range end hour with
						// zero minutes; for example, an end hour of 17 gives 17:00:00 on the same
						// date. This dereferences startHitTest, so a null value throws here.
						fecha = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, startHitTest.GanttChartPoint.HourRange.EndHour, 0, 0);
						break;
					default:
						// At Hour resolution the hour is kept and the minutes and seconds become
						// 0; for example, 14:37:10 becomes 14:00:00.
						fecha = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, fecha.Hour, offset, 0);
						break;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return fecha;
		}

		private int GetXLocationTxtEdicion(DateTime dateTime)
		{
			// The edit box sits 5 pixels left of the date's x position.
			return GetXLocation(dateTime) - 5;
		}

		private void OPUSGanttGanttChartArea_ContextMenuOpening(object sender, CancelEventArgs e)
		{
			// Hit tests the current mouse position in chart coordinates.
			Point pointScreen = MousePosition;
			Point pointClient = GanttChartArea.PointToClient(pointScreen);

			HitTestInfo hitInfo = GetInfoByPointGanttChart(pointClient);
			if (hitInfo.GanttChartPoint.X == -1)
			{
				e.Cancel = true;
				return;
			}
			// Avisa la posición
			if (this.PosicionGanttEvent != null)
			{
				// The focused node's START_FECHA text is split on spaces: the first part becomes
				// fecha and the second becomes hora, which is left empty when there is no space.
				string[] fechaHora = treeList.FocusedNode.GetValue(ConstantesOpusGantt.Field.START_FECHA).ToString().Split(' ');
				posicionEnNodo.fecha = fechaHora[0];
				posicionEnNodo.hora = fechaHora.Length > 1 ? fechaHora[1] : "";
				// The node id comes from the hit row's visible index, which may differ from the
				// focused node used for the date.
				TreeListNode node = treeList.GetNodeByVisibleIndex(hitInfo.RowInfo.Index);
				posicionEnNodo.indiceNodo = node.Id;

				this.PosicionGanttEvent(this, posicionEnNodo);
			}
		}

		private void OPUSGantt_AfterCollapseOrExpand(object sender, NodeEventArgs e)
		{
			// After a collapse or expand, the chart is refreshed and then the node collection is
			// refreshed.
			RefreshGantt();
			this.treeList.Nodes.Refresh();
		}

		private void OPUSGantt_TopVisibleNodeIndexChanged(object sender, System.EventArgs e)
		{
			RefreshGantt();
			this.treeList.Nodes.Refresh();
		}

		private void MuestraInfo(DateTime dtm, int index)
		{
			// Shows the date in the general "g" format followed by the activity name for that
			// chart row.
			rportBrowserPanel.CaptionText = dtm.ToString("g") + " " + this.ObtieneActividad(index);
		}

		/// <param name="dateTime"></param>
		/// <param name="avanza"></param>
		private void InsertaTextBox(DateTime dateTime, bool avanza)
		{
			try
			{
				// The box width is NumberColumnWidth × Zoom and MaxLength is an eighth of that;
				// for example, 50 pixels gives MaxLength 6. A date in year 1, as in a default
				// DateTime, places the box at GetStart() instead.
				posicionAnterior = x;
				txtEdicion.Width = Convert.ToInt32(OPUSGanttSettings.Default.NumberColumnWidth * this.Zoom);
				txtEdicion.MaxLength = Convert.ToInt32(OPUSGanttSettings.Default.NumberColumnWidth * this.Zoom / 8);
				txtEdicion.Left = dateTime.Year == DateTime.MinValue.Year ? GetXLocationTxtEdicion(GetStart()) : GetXLocationTxtEdicion(dateTime);
				txtEdicion.Top = 5;

				// Text length is never negative, so the branch depends only on FocusedNodeIsWork:
				// a work node shows or hides the editor, and any other node raises
				// ShowDialogoPresentacion.
				if ((txtEdicion.Text.Length > -1) && treeList.FocusedNodeIsWork)
				{
					if (!this.Editing && this.texto.Equals(ConstantesOpusGantt.Mensajes.EDICION))
					{
						if (this.HideEditor != null)
							HideEditor(this, EventArgs.Empty);
					}
					else
					{
						this.Refresh();
						txtEdicion.Refresh();
						txtEdicion.Visible = this.Editing;
					}
					if (avanza)
					{
						// Advancing moves the edit hour position by the bar's pixel width divided
						// by the minimum task width.
						horasPosicionEdicion += moveDifference / OPUSGanttSettings.Default.MinimumTaskWidth;
					}
				}
				else if (this.ShowDialogoPresentacion != null)
					this.ShowDialogoPresentacion(this, EventArgs.Empty);

				if (!this.Editing)
				{
					// Outside editing, the row under y becomes the new start row for the next
					// drag.
					indexVinculoInicio = RowIndexByPoint(y);
				}

			}
			catch (Exception e)
			{
				throw e;
			}
		}

		private int CalculaAnchoEscalaMenor()
		{
			// Pixel width per day for the current scale type: type 1, type 2 and any other type
			// give 24. Type 0 without an empty minor scale gives diasEnEscala / 24 in integer
			// division, so both 365 and 366 give 15.
			int anchoEscala = 24;
			int anchoEscalaMenor = 1;
			switch (currentScaleType)
			{
				case 0:
					anchoEscalaMenor = ConstantesOpusGantt.Pref_Normales.ESCALA_MENOR_VACIA ? anchoEscala / (anchoEscala * 2) : diasEnEscala / anchoEscala;
					break;
				case 1:
					anchoEscalaMenor = 24;
					break;
				case 2:
				default:
					anchoEscalaMenor = anchoEscala;
					break;
			}

			return anchoEscalaMenor;
		}

		private DateTime GetOneWorkingDay()
		{
			// Starts from the day scale's start date and moves forward to the weekday of the first
			// working entry in AddTimeWorkingDays. Entry i stands for DayOfWeek value i + 1, and
			// negative offsets wrap by adding 7. For example, a Wednesday (3) with entry 0 working
			// gives 1 − 3 = −2, then 5, which is the next Monday. With no working entry the start
			// date is returned unchanged.
			DateTime day = (DateTime)GanttChartAreaDayScaleArea.TimeAdjustment.StartDate;
			for (int i = 0; i < 7; i++)
			{
				if (GanttChartAreaDayScale.AddTimeWorkingDays[i] == TimeOfWeek.WorkDay)
				{
					int offset = i + 1 - (int)day.DayOfWeek;
					offset = offset < 0 ? 7 - Math.Abs(offset) : offset;
					day = day.AddDays(offset);
					break;
				}
			}
			return day;
		}

		private void MueveTxtEdicion(Keys key)
		{
			// Keeps offsetPosicion between 0 and 5, tests Left before Right with HasFlag, and
			// rebuilds the editor text for the new offset.
			if (key.HasFlag(Keys.Left) && posicionEnNodo.offsetPosicion > 0)
			{
				posicionEnNodo.offsetPosicion--;
				txtEdicion.Text = posicionEnNodo.offsetTextoEdicion(txtEdicion.Text, posicionEnNodo.offsetPosicion);
			}
			else if (key.HasFlag(Keys.Right) && posicionEnNodo.offsetPosicion < 5)
			{
				posicionEnNodo.offsetPosicion++;
				txtEdicion.Text = posicionEnNodo.offsetTextoEdicion(txtEdicion.Text, posicionEnNodo.offsetPosicion);
			}
		}

		/// <param name="mostrarPeriodosNoTrabajables"></param>
		public void MostrarPeriodosNoTrabajables(bool mostrarPeriodosNoTrabajables)
		{
			// For each chart row from 1, the tree node at visible index row − 1 gives the start
			// date. The row is then hatched from that x across 4096 pixels, and marks are stepped
			// along it at the scale's spacing. With false, it only repaints when something was
			// drawn before through g.
			int desde = 1;
			try
			{
				if (mostrarPeriodosNoTrabajables)
				{
					marcaDeshecho = true;
					rectMarcado = new Rectangle();
					// Row 0 is skipped, and chart row n is matched with tree visible index n − 1.
					for (int row = 1; row < (GanttChartArea.Rows.Count); row++)
					{
						TreeListNode node = treeList.GetNodeByVisibleIndex(row - 1);
						if (node.HasChildren)
						{
							if (!node.Expanded)
							{
								DataRow dataRow = null;
								DateTime tmpFecha = new DateTime();
								bool trobado = false;
								int itemCount;
								// For a collapsed parent, the first non-empty START_FECHA found in
								// any descendant's data rows is used; if none is found, the
								// position from the previous row or call is kept.
								TreeListNodesIterator iterator = new TreeListNodesIterator(node);
								while (iterator.CurrentNode != null)
								{

									TreeListNode childNode = iterator.CurrentNode;
									itemCount = 0;
									while (itemCount < childNode.Data.Rows.Count)
									{
										dataRow = childNode.Data.Rows[itemCount];
										if ((!trobado) && (dataRow[ConstantesOpusGantt.Field.START_FECHA].ToString() != ""))
										{
											tmpFecha = (DateTime)dataRow[ConstantesOpusGantt.Field.START_FECHA];
											trobado = true;
										}
										itemCount++;
									}
									iterator.GetNext();
								}
								if (trobado)
								{
									this.SetInitialPosition(tmpFecha);
									// Collapsed parents start 8 pixels after HorzOffset, while
									// expanded parents and leaves start 1 pixel after it.
									posicionInicial = GanttChartArea.HorzOffset + 8;
								}
							}
							else
							{
								this.SetInitialPosition((DateTime)this.treeList.NewData.Rows[row][ConstantesOpusGantt.Field.START_FECHA]);
								posicionInicial = GanttChartArea.HorzOffset + 1;
							}
						}
						else
						{
							this.SetInitialPosition((DateTime)this.treeList.NewData.Rows[row][ConstantesOpusGantt.Field.START_FECHA]);
							posicionInicial = GanttChartArea.HorzOffset + 1;
						}

						// Se determina el desde/hasta para tratar el "marcado" de period no trabajables.
						desde = posicionInicial;
						// The span is fixed at 4096 pixels; for example, a start of 101 ends at
						// 4197.
						posicionFinal = posicionInicial + 4096;

						// A new Graphics is taken from the window handle for each row, so the
						// drawing stays only until the next repaint.
						g = Graphics.FromHwnd(GanttChartArea.Handle);

						// The row background is hatched only when moveHeight is above 2. Without
						// defaultPeriodSelectBrush it uses a translucent backward-diagonal hatch;
						// otherwise it uses that brush.
						if (moveHeight - 2 > 0)
						{
							StringFormat format = new StringFormat();
							format.LineAlignment = StringAlignment.Center;
							if (defaultPeriodSelectBrush == null)
							{
								pen = new Pen(Color.FromArgb(25, Color.DarkSlateBlue));
								format.Dispose();
								g.FillRectangle(new HatchBrush(HatchStyle.BackwardDiagonal, Color.FromArgb(40, Color.White), Color.Transparent),
									posicionInicial, GetRowTop(row, hourScaleArea), (posicionFinal - posicionInicial),
									GetRowTop(row + 1, hourScaleArea) - GetRowTop(row, hourScaleArea));
							}
							else
							{
								pen = new Pen(Color.FromArgb(25, Color.Brown));
								g.FillRectangle(defaultPeriodSelectBrush, posicionInicial, GetRowTop(row, hourScaleArea),
								(posicionFinal - posicionInicial), GetRowTop(row + 1, hourScaleArea) - GetRowTop(row, hourScaleArea));
							}
						}

						while (posicionInicial <= posicionFinal)
						{
							// Marks are drawn only when appointmentInfo's colour is not
							// transparent. Each mark is 10 pixels wide and one row tall; the row
							// height is the difference between the tops of this row and the next.
							if ((appointmentInfo.Color != Color.Transparent))
							{
								rectMarcado.X = posicionInicial;
								rectMarcado.Y = GetRowTop(row, hourScaleArea);
								rectMarcado.Width = 10;
								rectMarcado.Height = GetRowTop(row + 1, hourScaleArea) - GetRowTop(row, hourScaleArea);

								// On scale type 0 the mark is one scale cell wide, or a quarter or
								// half of it for the 4-hour and 2-hour minor scales; with a cell
								// width of 24 that gives 6 or 12.
								if (currentScaleType == 0)
								{
									rectMarcado.Width = anchoEscala;
									switch (escalaMenorSeleccionada)
									{
										case ConstantesOpusGantt.Pref_Normales.SCALE_4_HOUR:
											rectMarcado.Width = anchoEscala / 4;
											break;
										case ConstantesOpusGantt.Pref_Normales.SCALE_2_HOUR:
											rectMarcado.Width = anchoEscala / 2;
											break;
									}
								}
								// Converts the selected major and minor scales to index values;
								// the hour and half-hour minor scales both map to 0, like month.
								switch (escalaMayorSeleccionada)
								{
									case ConstantesOpusGantt.Pref_Normales.SCALE_YEAR:
										escalaMayorIndexSeleccionada = 0;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_QUARTER:
										escalaMayorIndexSeleccionada = 1;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_MONTH:
										escalaMayorIndexSeleccionada = 2;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_2WEEK:
										escalaMayorIndexSeleccionada = 3;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_WEEK:
										escalaMayorIndexSeleccionada = 4;
										break;
								}
								switch (escalaMenorSeleccionada)
								{
									case ConstantesOpusGantt.Pref_Normales.SCALE_MONTH:
										escalaMenorIndexSeleccionada = 0;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_WEEK:
										escalaMenorIndexSeleccionada = 1;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_DAY:
										escalaMenorIndexSeleccionada = 2;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_12HOUR:
										escalaMenorIndexSeleccionada = 3;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_8HOUR:
										escalaMenorIndexSeleccionada = 4;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_6HOUR:
										escalaMenorIndexSeleccionada = 5;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_4_HOUR:
										escalaMenorIndexSeleccionada = 6;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_2_HOUR:
										escalaMenorIndexSeleccionada = 7;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_HOUR:
										escalaMenorIndexSeleccionada = 0;
										break;
									case ConstantesOpusGantt.Pref_Normales.SCALE_HALF_HOUR:
										escalaMenorIndexSeleccionada = 0;
										break;
								}
								// Marks are filled when the minor index is below 3 (month, week or
								// day and the scales mapped to 0) or when the MarkingScale setting
								// is above 1.
								if (escalaMenorIndexSeleccionada < 3 || OPUSGanttSettings.Default.MarkingScale > 1)
								{
									if (defaultPeriodSelectBrush == null)
										g.FillRectangle(new HatchBrush(HatchStyle.DarkDownwardDiagonal, Color.FromArgb(40, Color.White),
											 Color.Transparent), rectMarcado);
									else
										g.FillRectangle(defaultPeriodSelectBrush, rectMarcado);
								}
							}
							// Scale type 1 or a 4-hour minor scale steps 96 pixels; for example,
							// from 101 up to 4197 that draws 43 marks.
							if ((currentScaleType == 1) || (escalaMenorSeleccionada == ConstantesOpusGantt.Pref_Normales.SCALE_4_HOUR))
							{
								posicionInicial += 96;
							}
							else
							{
								switch (escalaMayorSeleccionada)
								{
									case ConstantesOpusGantt.Pref_Normales.SCALE_MONTH:
										switch (escalaMenorSeleccionada)
										{
											case ConstantesOpusGantt.Pref_Normales.SCALE_DAY:
												// Cuando la escala de visualización es mensual y que la menor es días, no es necesario marcar (evitar la "solapación").
												posicionInicial = posicionFinal + 1;
												break;
											default:
												posicionInicial += 96;
												break;
										}
										break;
									default:
										// escalaMayorIndexSeleccionada is only set when
										// appointmentInfo.Color is not transparent, so the step
										// here can use the value left from an earlier row or call;
										// at index 0 the step would be zero, so marking ends there.
										posicionInicial = escalaMayorIndexSeleccionada > 0 ? posicionInicial + 192 * escalaMayorIndexSeleccionada : posicionFinal + 1;
										break;
								}
							}
						}
						// With a custom brush, a final hatch is laid from desde after the marks
						// are drawn.
						if (defaultPeriodSelectBrush != null)
						{
							g.FillRectangle(new HatchBrush(HatchStyle.BackwardDiagonal, Color.FromArgb(40, Color.White), Color.Transparent),
									desde, GetRowTop(row, hourScaleArea), (posicionFinal - posicionInicial),
									GetRowTop(row + 1, hourScaleArea) - GetRowTop(row, hourScaleArea));
						}
					}
				}
				else if (g != null)
				{
					// Repaint clears the drawn hatching; marcaDeshecho records that the marking
					// has been undone.
					Repaint();
					marcaDeshecho = true;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <param name="ocultar"></param>
		public void OcultarBarras(bool ocultar)
		{
			try
			{
				if (ocultar)
				{
					// Paints white over the bar area, from 21 pixels below the hour header down,
					// until the next repaint.
					g = Graphics.FromHwnd(GanttChartArea.Handle);
					g.FillRectangle(Brushes.White, 0, GanttChartAreaHourScaleArea.HeaderPanelHeight + 21,
						GanttChartArea.Width, GanttChartArea.Height - GanttChartAreaHourScaleArea.HeaderPanelHeight + 21);
				}
				else if (g != null)
				{
					// Showing the bars again only repaints if something was drawn before through
					// g.
					Repaint();
					marcaDeshecho = true;
				}
			}
			catch (Exception e)
			{
			}
		}

		/// <param name="mostrar"></param>
		public void BarrasInvisibles(bool mostrar)
		{
			try
			{
				// The flag works the other way round from OcultarBarras: false paints the bar area
				// white and true repaints.
				if (!mostrar)
				{
					g = Graphics.FromHwnd(GanttChartArea.Handle);
					g.FillRectangle(Brushes.White, 0, GanttChartAreaHourScaleArea.HeaderPanelHeight + 21,
						GanttChartArea.Width, GanttChartArea.Height - GanttChartAreaHourScaleArea.HeaderPanelHeight + 21);
				}
				else
				{
					Repaint();
					marcaDeshecho = true;
				}
			}
			catch (Exception e)
			{
			}
		}

		/// <param name="mostrar"></param>
		public void MostrarHolguras(bool mostrar)
		{
			try
			{
				// Only repaints, so the slack display follows whatever the paint code reads at
				// that moment.
				this.Repaint();
			}
			catch (Exception e)
			{
			}
		}

		/// <param name="mostrar"></param>
		/// <param name="linesToShow"></param>
		public void MostrarDistribucion(bool mostrar, int linesToShow)
		{
			try
			{
				// Only repaints, so the distribution display follows whatever the paint code reads
				// at that moment.
				this.Repaint();
			}
			catch (Exception e)
			{
			}
		}

		public void MostrarVinculos(bool mostrarVinculos)
		{
			try
			{
				// Only repaints, so the link display follows whatever the paint code reads at that
				// moment.
				this.Repaint();
			}
			catch (Exception e)
			{
			}
		}

		public void PosicionaEnFecha(DateTime dateTime)
		{
            // The focused node is saved and restored so that scrolling to a date does not change
            // the focus.
            TreeListNode node = this.treeList.FocusedNode;
            // For any year below 9999, adding a year changes the year, so the offset is (25.5 / 4)
            // × 1.25 = 7.97, rounded to 8. With pxVisualization 52 the scroll value grows by 51 ×
            // 8 = 408 pixels.
            int pxVisualization = 52, pxOffsetPosicion = Convert.ToInt32(DateTime.Now.Year == DateTime.Now.AddYears(1).Year ? 84.5 * 125 / 100 : (25.5 / 4) * 125 / 100);
            // The scroll position for the date is reduced by twice the value DayOfWeek(date)
            // returns.
            int pxPosicion = GanttChartCurrentDateScrollBar.GetScrollPositionByDate(dateTime.Date) - DayOfWeek(dateTime.Date) * 2;
            GanttChartCurrentDateScrollBar.SetNewValue(pxVisualization > 0 ? pxPosicion + ((pxVisualization - 1) * pxOffsetPosicion) : pxPosicion);

			this.treeList.FocusedNode = node;
		}

		public DateTime GetFinish(DateTime start, decimal work, InterruptionCollection interrupciones)
		{
			// The finish starts at 24 hours and adds 24 hours for each pass that removes one
			// calendar day's work. The loop runs while the remaining work divided by 24 is
			// positive. For example, work 16 with a day work of 8 takes two passes and returns
			// start + 72 hours, and work 0 returns start + 24 hours.
			int doy = 24;
			DayOfWeek day = start.DayOfWeek;

			while (work / 24 > 0)
			{
				work -= WorkingTimeCalendarService.DefaultInstance.DayWork;
				day = this.GanttChartAreaDayScaleArea.AddWorkingDays[(int)day];
				doy += 24;
			}


			return start.AddHours(doy);
		}


        #endregion

        public DateTime GetStartDate(int index)
        {
            // Item 9 of the row's node holds the stored start. When it is DateTime.MinValue, the
            // start is found by stepping hourly from GetStart() to the first hour at or after
            // GetStartFromRowIndex; for example, 08:00 against 10:30 gives 11:00.
            DateTime startdate = (DateTime)treeList.FindNodeByID(GetOid(index))[9];
            if (startdate == DateTime.MinValue)
            {
                startdate = GetStart();
                while (startdate < GetStartFromRowIndex(index))
                {
                    startdate = startdate.AddHours(1);
                }
            }
            return startdate;
        }

        public double GetWork(DateTime start, DateTime finish, InterruptionCollection interrupciones)
        {
            // The total duration of the interruptions is subtracted only when at least one
            // interruption exists.
            if (interrupciones.Count > 0)
            {
                return GetWork(start, finish) - interrupciones.Duration;
            }

            return GetWork(start, finish);
        }

        public double GetWork(DateTime start, DateTime finish)
        {
            // (Days + 1) workday durations plus a same-day part in whole hours; 36,000,000,000
            // ticks make one hour, and integer division drops the remainder. When the finish time
            // of day is later, the part is finish − start; for example, 09:00 to 13:30 two days
            // later with 8-hour days gives 3 × 8 + 4 = 28. Otherwise the part runs from the start
            // time to the first work interval's finish.
            var work = ((finish.Subtract(start).Days + 1) * GanttChartAreaDayScaleArea.CalendarWorkDayDuration) +
            (finish.TimeOfDay.Ticks - start.TimeOfDay.Ticks > 0
            ? (finish.TimeOfDay.Ticks - GanttChartAreaHourScaleArea.ViewInfo.TimeAdjustment.CalendarInterval.WorkIntervalsInDay[0].StartTime.Ticks -
                (start.TimeOfDay.Ticks - GanttChartAreaHourScaleArea.ViewInfo.TimeAdjustment.CalendarInterval.WorkIntervalsInDay[0].StartTime.Ticks))
            : (GanttChartAreaHourScaleArea.ViewInfo.TimeAdjustment.CalendarInterval.WorkIntervalsInDay[0].FinishTime.Ticks - start.TimeOfDay.Ticks))
            / 60 / 60 / 10000 / 1000;
            return work;
        }

        #region Edición del GanttChart
        /// <summary>
        /// Set on mouse down when the press lands on a linking or resource bar above the row's
        /// bottom edge.
        /// </summary>
        private bool editing = false;
        #endregion

        #region Edición del Gantt
        /// <summary>
        /// Row of the last bar pressed for linking or resource work, or -1; other clicks leave it
        /// unchanged.
        /// </summary>
        private int selectedIndexTask = -1;
		private Cursor dependencyCursor;
		/// <summary>
		/// Cleared by AgrandaRectangulo when the pointer moves away from the bar and its markers,
		/// which blocks the preview drawing.
		/// </summary>
		private bool overDependency = false;
		private object dataSource;
		private int indexEscalaMayor;
		private int indexEscalaMenor;
		public bool esNumerado;
		private string prefijoHeader;
		private bool mostrandoDistribucion;


        /// <summary>
        /// Permite la asignación de los cursores del diagrama.
        /// </summary>
        private void OPUSGanttGanttChartArea_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The default cursor shows while data events are enabled; otherwise the vertical
			// resize cursor shows.
			GanttChartArea.Cursor = IsDataEventsEnabled ? Cursors.Default : Cursors.SizeNS;
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GanttChartArea_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Drops onto the chart are refused.
			e.Effect = DragDropEffects.None;
		}


		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GanttChartCurrentDateScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The focused node moves to index NewValue / 48 + 1 in integer division; for example,
			// a value of 100 gives 3, and 0 gives 1.
			treeList.SetNodeIndex(treeList.FocusedNode, e.NewValue == 0 ? 1 : (int)(e.NewValue / 48) + 1);
			RefreshGantt();

			Repaint();

		}


		private void OPUSGanttGanttChartArea_MouseUp(object sender, MouseEventArgs e)
		{
			// Uses the current mouse position in chart coordinates, not the event's coordinates.
			Point pointScreen = MousePosition;
			Point pointClient = GanttChartArea.PointToClient(pointScreen);

			EndMouseOperation(pointClient.X, pointClient.Y);
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OPUSGantt_BeforeDragDrop(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
		}

		/// <param name="x"></param>
		/// <param name="y"></param>
		private void EndMouseOperation(int x, int y)
		{
			// If the release point has no row, the press hit test stands in for it, so the
			// comparisons below always have a row.
			tiempoTranscurrido = DateTime.Now;
			try
			{
				HitTestInfo hitInfo = GetInfoByPointGanttChart(new Point(x, y));
				if (hitInfo.RowInfo.Index == -1)
				{
					hitInfo = hitInfoStarted;
				}
				// For a node that is not a work node and a movement of more than 5 pixels on
				// either axis, the drag end becomes the hit bar's XEnd. Otherwise a release on a
				// linking bar runs editor autopositioning.
				if ((!treeList.FocusedNodeIsWork) && (((hitInfo.GanttChartPoint.Y - hitInfoStarted.GanttChartPoint.Y > 5) || (hitInfoStarted.GanttChartPoint.Y - hitInfo.GanttChartPoint.Y > 5)) || ((hitInfo.GanttChartPoint.X - hitInfoStarted.GanttChartPoint.X > 5) || (hitInfoStarted.GanttChartPoint.X - hitInfo.GanttChartPoint.X > 5))))
				{
					posicionFinal = hitInfo.GanttChartPoint.XEnd;
					if (posicionFinal > GanttChartArea.BaseWidth)
					{
						// Past the base width, the end is clamped to the row's finish day of year
						// × 24 (for example, day 40 gives 960), but only when that is shorter than
						// the drag span.
						int posFinalUltimo = (this.treeList.NewData.Rows[hitInfo.RowInfo.Index][Objetos.Field.END_FECHA] as DateTime?).Value.DayOfYear * 24;
						if (posicionFinal > posicionInicial && posFinalUltimo < Math.Abs(posicionFinal - posicionInicial))
							posicionFinal = posFinalUltimo;
					}
				}
				else
				{
					if (hitInfo.GanttChartPoint.HitTest == GanttChartHitTest.BarLinking)
						EditorAutopositioning(hitInfo);
				}

				this.treeList.RefreshDataSource();

				// Autopositioning is set only for nodes with children, and in that case editor
				// autopositioning is turned off.
				autopositioning = false;
				autopositioningRectX = posicionFinal;
				if (treeList.FocusedNode.HasChildren)
				{
					autopositioning = true;
					editorAutopositioning = false;
				}
				// Editor autopositioning survives only when Control alone is held; Control with
				// Shift, for example, also clears it.
				if (ModifierKeys != Keys.Control)
				{
					editorAutopositioning = false;
				}
			}
			catch (Exception e)
			{
			}
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OPUSGantt_BeforeMouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// x accumulates the moves since the previous press, while y is replaced by the
				// client y below.
				x += (e.X - oldX);
				y += (e.Y - oldY);
				oldX = e.X;
				oldY = e.Y;

				pointScreen = MousePosition;
				pointClient = GanttChartArea.PointToClient(pointScreen);

				hitInfoStarted = GetInfoByPointGanttChart(pointClient);
				y = pointClient.Y;
				startPoint = new Point(x, y);

				// Editing starts only for a press on a linking or resource bar with a row data
				// index of 0 or more, at least 1 pixel above the row's EndY.
				this.editing = ((startHitTest.GanttChartPoint.HitTest.Equals(GanttChartHitTest.BarLinking) ||
					startHitTest.GanttChartPoint.HitTest.Equals(GanttChartHitTest.BarResource)) &&
					startHitTest.RowData.Index >= 0 &&
					y < startHitTest.RowInfo.EndY - 1);

				// The start hit and its row are kept as the start of a possible link.
				this.hitInfoVinculo = this.startHitTest;
				this.indexVinculoInicio = this.RowIndexByPoint(y);

				switch (startHitTest.GanttChartPoint.HitTest)
				{
					case GanttChartHitTest.BarLinking:
					case GanttChartHitTest.BarResource:
						selectedIndexTask = RowIndexByPoint(y);
						break;
				}
			}
			catch (Exception ex)
			{
			}
		}
		#endregion

		#region Rectangulo

		public LinearGradientBrush linearGradientBrushParent;

        #endregion

        #region Movimiento de días

        /// <summary>
        /// The move fields form the shared state of a bar move or stretch. moveLeft and moveRight
        /// bound AgrandaRectangulo, moveDifference is the bar width from SetMoveInfo, and
        /// moveHeight must exceed 2 for row hatching.
        /// </summary>
        private LinearGradientBrush moveBrush;
		private Pen movePen;
		private int movePosicionInicial = 0;
		private int movePosicionFechaInicio = 0;
		private int moveDifference = 0;
		private DateTime moveStart;
		private DateTime moveFinish;
		private float moveHeight;
		private float moveLeft;
		private float moveRight;
		private double moveWork;
        #endregion

        #region Atributos a eliminar cuando se termine GanttChart

        private Brush DefaultWorkBrushAux;
        private Pen DefaultPenAux;
        private Brush DefaultParentWorkBrushAux;
        private Pen DefaultParentPenAux;
        private Brush DefaultInterruptionBrushAux;
        private Brush CriticalRemainingBrushAux;
        private Pen DefaultInterruptionPenAux;
        private Pen CriticalPenAux;
        private Brush CriticalWorkBrushAux;
        #endregion

		#region Componentes
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip menuContextual;
		private System.Windows.Forms.ToolStripMenuItem menuPresentacion;
		private System.Windows.Forms.ToolStripMenuItem menuEscalas;
		#endregion
	}
}
