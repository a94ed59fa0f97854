/*
 * Declares a portion of the GanttChartView user control (data-member names, display flags,
 * advance-bar settings, events, date-bucketing helpers and tree helpers), each implemented with a
 * fixed result. Every getter returns a constant (default DateTime, null, true or 0), every setter
 * ignores its value, every event accessor drops the handler, and every method either returns a
 * constant or does nothing. No member here reads or writes shared state, so no call order is
 * required. Browsable, Category, Description, DefaultValue and Editor only shape how the Windows
 * Forms designer's property grid lists these members.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraTreeList;
using TreeListColumn = DevExpress.XtraTreeList.Columns.TreeListColumn;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Opus.Gantt.JalreRex;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Collections;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraReports.Parameters;

namespace Opus.Gantt
{
    /// <summary>
    /// This class represents the control that displays the gantt chart
    /// </summary>
    public partial class GanttChartView : System.Windows.Forms.UserControl, INotifyPropertyChanged {
        #region Internal Properties

        /// <summary>
        /// The getter yields default(DateTime), which is DateTime.MinValue, and the setter keeps
        /// nothing, so reading back after assigning a start still gives MinValue; the three date
        /// properties that follow behave the same way.
        /// </summary>
        [Browsable(false)]
        public DateTime FechaInicioProyecto {
            get => default;
            set
            {
			}
        }

        [Browsable(false)]
        public DateTime FechaFinProyecto {
            get => default;
            set
            {

            }
        }

        [Browsable(false)]
        public DateTime FechaInicioGantt {
            get => default;
            set
            {
			}
        }

        [Browsable(false)]
        public DateTime FechaFinGantt {
            get => default;
            set
            {
			}
        }

        /// <summary>
        /// Returns null whatever name was assigned; a caller testing with string.IsNullOrEmpty
        /// treats it as unset, while a plain comparison with "" does not match.
        /// </summary>
        [Description("Especifica el nombre de la columna de la fecha de término"), Category("Data"), DefaultValue("")]
        public string FinishMember {
            get
            {

                return null;
            }
            set
            {
			}
        }

        /// <summary>
        /// Reads always give true, so a branch that hides dates when this flag is false is never
        /// taken through this getter, even after false is assigned.
        /// </summary>
        [Browsable(false)]
        public bool MostrarFechasProyecto {
            get => true;
            set
            {
			}
        }

        [Browsable(false)]
        public bool MostrarFechasGantt {
            get => true;
            set
            {
			}
        }

        /// <summary>
        /// protected internal exposes this to derived controls and to the same assembly, and
        /// Browsable(false) keeps it out of the property grid; reads give true regardless of
        /// writes.
        /// </summary>
        [Browsable(false)]
        protected internal bool ShowBars {
            get => true;
            set
            {
			}
        }

        public String KeyField {
            get
            {
                return null;
            }
            set
            {
            }
        }


        /// <summary>
        /// Browsable(true) lists this flag in the property grid, unlike its neighbours; its value
        /// stays fixed at true.
        /// </summary>
        [Browsable(true)]
        public bool EnableMouseDown {
            get => true;
            set
            {
			}
        }


        /// <summary>
        /// Virtual, so a derived control can override both accessors to supply a real column name;
        /// this class's getter returns null.
        /// </summary>
        [
        Category("Data"),
        DefaultValue(""),
        ]
        public virtual string SlackMember {
            get
            {

                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// The three Distribucion members share one pattern: each getter returns null and each
        /// setter keeps nothing, so all three lines resolve to the same null name.
        /// </summary>
        [Description("Especifica el nombre de la columna que se debe mostrar en la primer línea de las distribuciones")]
        [DefaultValue(""), Category("Data")]
        public string Distribucion1Member {
            get
            {

                return null;
            }
            set
            {
			}
        }

        [Description("Especifica el nombre de la columna que se debe mostrar en la segunda línea de las distribuciones"), Category("Data"), DefaultValue("")]
        public string Distribucion2Member {
            get
            {

                return null;
            }
            set
            {
			}
        }

        [Description("Especifica el nombre de la columna que se debe mostrar en la tercer línea de las distribuciones"), Category("Data"), DefaultValue("")]
        public string Distribucion3Member {
            get
            {

                return null;
            }
            set
            {
			}
        }

        /// <summary>
        /// Each FormatoCantidad getter returns null; passing a null format to ToString on decimal
        /// or double falls back to the general "G" format, so 12.5 renders as "12.5".
        /// </summary>
        [Browsable(false)]
        public string FormatoCantidad {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [Browsable(false)]
        public string FormatoCantidad2 {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [Browsable(false)]
        public string FormatoCantidad3 {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [Description("Especifica el campo de la descripción"), Category("Data"), DefaultValue("")]
        public string DescripcionMember {
            get
            {

                return null;
            }
            set
            {
			}
        }

        [Description("Especifica si es hoja o agrupador"), Category("Data"), DefaultValue("")]
        public string TipoNodoMember {
            get
            {

                return null;
            }
            set
            {
			}
        }

        /// <summary>
        /// EnModoEdicion and EscapePressed both read as true at all times, so a check such as
        /// EnModoEdicion &amp;&amp; EscapePressed is always satisfied through these getters.
        /// </summary>
        [Browsable(false)]
        public bool EnModoEdicion {
            get => true;
            set
            {
			}
        }

        [Browsable(false)]
        public bool EscapePressed {
            get => true;
            set
            {
			}
		}
		

	    #endregion

        #region Advance Bars

        /// <summary>
        /// internal limits this to the assembly; it reads as true even when no drag is under way.
        /// </summary>
        [Browsable(false)]
        internal bool IsDragging {
            get => true;
            set
            {
			}
        }


        /// <summary>
        /// The Editor attribute makes the designer offer DataMemberFieldEditor, a pick-list of the
        /// bound source's fields, when this member is edited; the chosen name is not retained
        /// because the setter keeps nothing.
        /// </summary>
        [Category("Data"), DefaultValue(""), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor)), Description("Specifies the advance start property name of the databound items (the property type should be DateTime or string)")]
        public virtual string AdvanceStartMember {
            get
            {

                return null;
            }
            set
            {
			}
        }

        [Description("Specifies the advance work property name of the databound items (the property type should be double or string)"), Category("Data"), DefaultValue(""), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public virtual string AdvanceWorkMember {
            get
            {

                return null;
            }
            set
            {
			}
        }

        [DefaultValue(""), Description("Specifies the advance completed work property name of the databound items (the property type should be double or string)"), Category("Data"), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public virtual string AdvanceCompletedWorkMember {
            get
            {

                return null;
            }
            set
            {
			}
        }

        /// <summary>
        /// Virtual like the other advance members; the base getter answers true whether or not
        /// false was assigned.
        /// </summary>
        [Category("Appearance"), Description("Specifies whether to display the advance bars in the Gantt Chart"), DefaultValue(false)]
        public virtual bool ShowAdvanceValues {
            get => true;
            set
            {
			}
        }


        [Description("Specifies the advaance Gantt Chart pen property name of the databound items (the property type should be Brush)"), Category("Data"), DefaultValue(""), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public virtual string AdvancePenMember {
            get
            {

                return null;
            }
            set
            {
			}
        }

        [Description("Specifies the advance Gantt Chart work brush property name of the databound items (the property type should be Brush)"), Category("Data"), DefaultValue(""), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public virtual string AdvanceWorkBrushMember {
            get
            {

                return null;
            }
            set
            {
			}
        }

        [Description("Specifies the advance Gantt Chart completed work brush property name of the databound items (the property type should be Brush)"), Category("Data"), DefaultValue(""), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public virtual string AdvanceCompletedWorkBrushMember {
            get
            {

                return null;
            }
            set
            {
			}
        }


        /// <summary>
        /// Reads as 0f whatever value is set, so this accessor applies no vertical offset.
        /// </summary>
        [Browsable(false), DefaultValue(-2.5F)]
        public virtual float AdvanceRectangleVerticalOffset {
            get => default;
            set
            {
			}
        }


        [Category("Appearance"), Description("Specifies whether to display the advance bars for parent tasks in the Gantt Chart"), DefaultValue(false)]
        public virtual bool ShowParentAdvanceValues {
            get => true;
            set
            {
			}
        }


        /// <summary>
        /// The three default advance pen and brush getters return null; passing that straight to
        /// Graphics.DrawRectangle or FillRectangle throws ArgumentNullException.
        /// </summary>
        [Browsable(false)]
        public Pen DefaultAdvancePen {
            get
            {

                return null;
            }
            set
            {
			}
        }

        [Browsable(false)]
        public Brush DefaultAdvanceWorkBrush {
            get
            {

                return null;
            }
            set
            {
			}
        }

        [Browsable(false)]
        public Brush DefaultAdvanceCompletedWorkBrush {
            get
            {

                return null;
            }
            set
            {
			}
        }
        #endregion  Advance Bars

        #region Events

        /// <summary>
        /// Both accessors are empty, so += stores no handler and -= removes nothing; handlers
        /// attached to this or the other four events here are never invoked.
        /// </summary>
        public event MouseEventHandler BeforeMouseDown {
            add
            {
			}
            remove
            {
			}
		}

        public event DragEventHandler BeforeDragDrop {
            add
            {
			}
            remove
            {
			}
		}

        public event NodeEventHandler AfterCollapseOrExpand {
            add
            {
			}
            remove
            {
			}
		}

        public event EventHandler TopVisibleNodeIndexChanged {
            add
            {
			}
            remove
            {
			}
		}

        public event NodeEventHandler BeforeRebuildNode {
            add
            {
			}
            remove
            {
			}
        }

        /// <summary>
        /// MuestraDistribuciones reads true and LinesToShow reads 0 regardless of assignment, so
        /// assigning 3 to LinesToShow still reads back 0.
        /// </summary>
        public bool MuestraDistribuciones {
            get => true;
            set
            {
			}
        }

        public int LinesToShow {
            get => default;
            set
            {
			}
        }

        /// <summary>
        /// Returns null, so any use of the returned AdaptadorGanttJalreRex needs a null check by
        /// the caller.
        /// </summary>
        private AdaptadorGanttJalreRex CreaAdaptador() {
            return null;
        }

        /// <summary>
        /// Each Get* date method here ignores its argument and returns DateTime.MinValue, so two
        /// different inputs map to the same value and grouping by these results collapses every
        /// date into one bucket.
        /// </summary>
        public DateTime GetDiaHora(DateTime dateTime) {
            return DateTime.MinValue;
        }

        public DateTime GetDia(DateTime dateHour) {
            return DateTime.MinValue;
        }

        public DateTime GetSemana(DateTime dateHour) {
            return DateTime.MinValue;
        }

        public DateTime GetQuincena(DateTime dateHour) {
            return DateTime.MinValue;
        }


        public DateTime GetMes(DateTime dateHour) {
            return DateTime.MinValue;
        }

        public DateTime GetTrimestre(DateTime dateHour) {
            return DateTime.MinValue;
        }

        public DateTime GetAno(DateTime dateHour) {
            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns DateTime.MinValue, the earliest representable date, so a range test like d &lt;=
        /// GetLastVisibleDay() holds only for MinValue itself.
        /// </summary>
        public DateTime GetLastVisibleDay() {
            return DateTime.MinValue;
        }

        /// <summary>
        /// Both row-index methods return 0, the first row index, whatever is on screen.
        /// </summary>
        public int GetLastDisplayedRowIndex() {
            return 0;
        }

        public int GetLastDisplayedRowIndexFromTreeJalreRex() {
            return 0;
        }

        /// <summary>
        /// The point is not used, so nothing changes while a drag moves over the control.
        /// </summary>
        public void DragOverJalreRex(Point p) {
        }

        /// <summary>
        /// Both dependency checks answer true for any pair of indexes, including equal or negative
        /// ones such as (3, 3) or (-1, 5).
        /// </summary>
        public bool PermiteDependenciaDesdeOid(int indexOrigen, int indexDestino) {
            return true;
        }

        public bool PermiteDependencia(int childRowIndex, int parentRowIndex) {
            return true;
        }

        /// <summary>
        /// Returns DateTime.MinValue for any finish and work, so work 0 and work 8.5 give the same
        /// result and no duration can be derived from it.
        /// </summary>
        public DateTime GetStart(DateTime finish, double work) {
            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns null for any cursor name; assigning null to Control.Cursor makes the control
        /// fall back to its inherited cursor.
        /// </summary>
        private Cursor SetCursor(string cursorName) {
            return null;
        }

        #endregion

        #region Métodos de Acceso entre el Formulario y el control

        /// <summary>
        /// The setters in this region keep nothing, so the matching Is*Visible queries below keep
        /// answering true even after SetShowCompletedWork(false) or similar calls.
        /// </summary>
        public void SetWorkTask(int index, double work) {
        }

        public void SetShowCompletedWork(bool show) {
        }

        public void SetShowLeftText(bool show) {
         }

        public void SetShowGanttIcon(bool show) {
        }

        /// <summary>
        /// advanceDate is ignored along with show.
        /// </summary>
        public void SetShowAdvance(bool show, DateTime advanceDate) {
        }

        public bool IsCompletedWorkVisible() {
            return true;
        }

        public bool IsAdvanceVisible() {
            return true;
        }

        public bool IsLeftTextsVisible() {
            return true;
        }

        public bool IsGanttIconImagesVisible() {
            return true;
        }

        /// <summary>
        /// These three methods take no input and have empty bodies, so calling them in any order
        /// leaves the control unchanged.
        /// </summary>
        public void SetTasksTreeGridRowHeight() {
        }

        public void SetAbsolutIndex() {
        }

        public void InitNodesList() {
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Returns 0f for any date, so every date maps to horizontal position 0.
        /// </summary>
        private float GetDateHourPosition(DateTime dt) {
            return 0;
        }

        #region Array de ancho de escala menor según el area de escala
        /// <summary>
        /// Returns 0 for any date; integer division by this width would throw
        /// DivideByZeroException.
        /// </summary>
        internal int CalculaAnchoEscalaMenor(DateTime dateTime)
        {
            return 0;
        }

        #endregion
        /// <summary>
        /// ArmaOpcionesReporte and SeleccionaNodos ignore their arguments; a null string or null
        /// list passes without error because neither is dereferenced.
        /// </summary>
        private void ArmaOpcionesReporte(string opcionesReporte) {
        }

        private void SeleccionaNodos(List<int> seleccion) {
        }

        /// <summary>
        /// The body is empty, so calling this has no effect.
        /// </summary>
        private void Boludeces() {
		}


        /// <summary>
        /// The three hierarchy helpers return null rather than an empty collection, so a foreach
        /// over their result throws NullReferenceException.
        /// </summary>
        private List<TreeListNode> GetAllLevelsChildRows(TreeListNode node) {
            return null;
		}

        private IEnumerable<int> GetAllLevelsChildRowsIndexes(TreeListNode node) {
            return null;
        }


        private List<int> GetAllLevelsParentRowsIndexes(TreeListNode node) {
            return null;
        }

        /// <summary>
        /// Returns null for any node and date; a caller can detect this through HasValue and treat
        /// it as no scheduled quantity.
        /// </summary>
        protected decimal? GetCantidadProgramadaFromNode(TreeListNode node, DateTime dateTime) {
            return null;
        }

        /// <summary>
        /// The three TasksTreeGrid handlers have empty bodies, so scrolling, expanding or
        /// collapsing the tree gets no response here.
        /// </summary>
        private void TasksTreeGrid_TopVisibleNodeIndexChanged(object sender, EventArgs e) {
		}

        private void TasksTreeGrid_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e) {
		}

        private void TasksTreeGrid_AfterCollapse(object sender, DevExpress.XtraTreeList.NodeEventArgs e) {
		}


        /// <summary>
        /// Answers true for every index, including out-of-range ones such as -1.
        /// </summary>
        private bool IsVisible(int index) {
            return true;
        }

        #endregion

    }
}
