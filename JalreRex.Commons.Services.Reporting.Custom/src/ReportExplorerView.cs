/*
 * A WinForms control shows report files and folders in a DevExpress tree, with a toolbar and a
 * context menu, and hands every command to a ReportExplorerPresenter. Init must run after
 * construction: it builds the presenter through the overridable CreatePresenter, sets the
 * initialized flag and refreshes button state. After that, selection and clipboard changes re-run
 * RevisaEnabledButtons. Renaming edits the name cell in place: DoRenameNode opens the editor,
 * ValidatingEditor checks the name and applies it through the presenter, and HiddenEditor locks
 * the tree again. Dragging files out, and dropping files onto a node, also go through the
 * presenter.
 */
namespace JalreRex.Commons.Services.Reporting.Custom
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using JalreRex.Commons.Services.Reporting.Custom.Properties;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Menu;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;

    public class ReportExplorerView : UserControl
    {
        #region Private fields
        /// <summary>
        /// Stays false until Init has created the presenter; RevisaEnabledButtons returns early
        /// while it is false, because before then Presenter is null.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Hit info of the last mouse press, kept only when that press landed on a cell and null
        /// otherwise; MouseDown arms it, and MouseUp or the start of a drag clears it.
        /// </summary>
        private TreeListHitInfo hitInfo;
        private ReportExplorerPresenter presenter;
        private IContainer components;
        #endregion

        #region Controls
        protected ImageList imTree;
        protected BarDockControl barDockControlLeft;
        protected BarDockControl barDockControlRight;
        protected BarDockControl barDockControlBottom;
        protected BarDockControl barDockControlTop;
        protected BarManager barManager1;
        protected Bar bar2;
        protected BarLargeButtonItem bbiImprimir;
        protected BarLargeButtonItem bbiPreview;
        protected BarLargeButtonItem bbiExportarExcel;
        protected BarLargeButtonItem bbiExportarPdf;
        protected BarLargeButtonItem bbiViewParameters;
        protected BarLargeButtonItem bbiDesign;
        protected BarLargeButtonItem bbiNewFolder;
        protected BarLargeButtonItem bbiNuevoReporte;
        protected BarLargeButtonItem bbiRename;
        protected BarLargeButtonItem bbiDelete;
        protected BarLargeButtonItem bbiCopy;
        protected BarLargeButtonItem bbiCut;
        protected BarLargeButtonItem bbiPaste;
        protected internal TreeList tlExplorer;
        protected internal TreeListColumn colName;
        protected TreeListColumn colType;
        protected TreeListColumn colFullName;
        protected ClipboardMonitor clipboardMonitor1;
        protected PopupMenu popReporter;
        protected TreeListColumn ColFullName;
        protected RepositoryItemTextEdit edNombre;
        protected TreeListColumn colReportType;
        protected BarLargeButtonItem bbiSeleccionarCarpeta;
        #endregion Controls

        #region Public properties
        /// <summary>
        /// Null until Init assigns it, so every handler that calls Presenter depends on Init having
        /// run.
        /// </summary>
        public ReportExplorerPresenter Presenter
        {
            get { return this.presenter; }
            set { this.presenter = value; }
        }
        #endregion Public properties

        public ReportExplorerView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The order matters: the presenter must exist before initialized turns true, since the
        /// refresh that follows reads Presenter and the focused node.
        /// </summary>
        public void Init(string pathExploracionInicial, string extFiles)
        {
            this.Presenter = this.CreatePresenter(this, pathExploracionInicial, extFiles);
            this.initialized = true;
            this.RevisaEnabledButtons();
        }

        #region Virtual methods
        /// <summary>
        /// Derived views must override this; the base throws NotImplementedException, so Init fails
        /// on a plain ReportExplorerView.
        /// </summary>
        protected virtual ReportExplorerPresenter CreatePresenter(ReportExplorerView view, string pathExploracionInicial, string extFiles)
        {
            throw new NotImplementedException("Debe implementar CreatePresenter en la clase derivada de ReportExplorerView");
        }
        #endregion Virtual methods

        /// <summary>
        /// Recomputes each toolbar and menu item from the selection count, the focused node and the
        /// presenter. For example, with two files selected, print, preview, design and parameters
        /// turn off because each needs exactly one selected node that is a file. Excel export stays
        /// on because it only needs a non-empty selection. Delete, copy and cut stay on unless one
        /// of the two is a root node.
        /// </summary>
        protected void RevisaEnabledButtons()
        {
            if (!this.initialized) return;
            this.bbiImprimir.Enabled = this.CanExecuteReports &&
                                this.tlExplorer.Selection.Count == 1 &&
                                this.tlExplorer.FocusedNode != null &&
                                this.Presenter.NodeIsFile(this.tlExplorer.FocusedNode);
            this.bbiPreview.Enabled = this.CanExecuteReports &&
                                this.tlExplorer.Selection.Count == 1 &&
                                this.tlExplorer.FocusedNode != null &&
                                this.Presenter.NodeIsFile(this.tlExplorer.FocusedNode);
            this.bbiExportarExcel.Enabled = this.CanExecuteReports &&
                                this.tlExplorer.Selection.Count != 0;
            this.bbiViewParameters.Enabled = this.tlExplorer.Selection.Count == 1 &&
                                this.tlExplorer.FocusedNode != null &&
                                this.Presenter.NodeIsFile(this.tlExplorer.FocusedNode);
            this.bbiDesign.Enabled = this.CanExecuteReports &&
                                this.tlExplorer.Selection.Count == 1 &&
                                this.tlExplorer.FocusedNode != null &&
                                this.Presenter.NodeIsFile(this.tlExplorer.FocusedNode);
            this.bbiNewFolder.Enabled = this.tlExplorer.Selection.Count == 1;
            // The new-report item is forced hidden on every refresh, overriding any visibility set
            // elsewhere.
            this.bbiNuevoReporte.Visibility = BarItemVisibility.Never;
            this.bbiRename.Enabled = this.tlExplorer.Selection.Count == 1 &&
                                !this.Presenter.NodeIsRootNode(this.tlExplorer.FocusedNode);
            this.bbiDelete.Enabled = this.tlExplorer.Selection.Count != 0 &&
                                !this.tlExplorer.Selection.Cast<TreeListNode>().Any(n => this.Presenter.NodeIsRootNode(n));
            this.bbiCopy.Enabled = this.tlExplorer.Selection.Count != 0 &&
                                !this.tlExplorer.Selection.Cast<TreeListNode>().Any(n => this.Presenter.NodeIsRootNode(n));
            this.bbiCut.Enabled = this.tlExplorer.Selection.Count != 0 &&
                                !this.tlExplorer.Selection.Cast<TreeListNode>().Any(n => this.Presenter.NodeIsRootNode(n));
            // Paste ignores the selection and looks only at whether the clipboard holds a file
            // drop list; the hidden clipboard monitor calls this method whenever the clipboard
            // changes.
            this.bbiPaste.Enabled = Clipboard.ContainsFileDropList();
        }

        /// <summary>
        /// Derived views can return false to turn off print, preview, Excel export and design while
        /// keeping folder and file management; the parameters button does not consult this
        /// property.
        /// </summary>
        protected virtual bool CanExecuteReports
        {
            get { return true; }
        }
        #region Event bbiPreview
        private void bbiPreview_ItemClick(object sender, ItemClickEventArgs e)
        {
            Presenter.PreviewReport();
        }
        #endregion Event bbiPreview

        #region Event bbiPrint
        private void bbiImprimir_ItemClick(object sender, ItemClickEventArgs e)
        {
            Presenter.PrintReport();
        }
        #endregion Event bbiPrint

        #region Event bbiExportExcel
        private void bbiExportarExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            Presenter.ExportToExcelReport();
        }
        #endregion Event bbiExportExcel

        #region Event bbiViewParameters
        private void bbiViewParameters_ItemClick(object sender, ItemClickEventArgs e)
        {
            Presenter.ShowParameters();
        }
        #endregion Event bbiViewParameters

        #region Event bbiDesign        
        private void bbiDesign_ItemClick(object sender, ItemClickEventArgs e)
        {
            Presenter.DesignReport(tlExplorer.FocusedNode);
        }
        #endregion Event bbiDesign

        #region Event bbiNewFolder
        private void bbiNewFolder_ItemClick(object sender, ItemClickEventArgs e)
        {
            Presenter.AddNewFolder();
        }
        #endregion Event bbiNewFolder

        #region Event bbiSeleccionarCarpeta
        private void bbiSeleccionarCarpeta_ItemClick(object sender, ItemClickEventArgs e)
        {
            Presenter.SeleccionarCarpeta();
        }
        #endregion

        #region Event bbiRename
        private void bbiRename_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DoRenameNode();
        }
        /// <summary>
        /// The tree is editable only while a rename is in progress; switching it off when the
        /// editor closes keeps ordinary clicks from opening editors.
        /// </summary>
        private void tlExplorer_HiddenEditor(object sender, System.EventArgs e)
        {
            this.tlExplorer.OptionsBehavior.Editable = false;
        }
        /// <summary>
        /// For file nodes the typed name is trimmed and its extension replaced by the presenter's
        /// filesExt before any check, so "Ventas.old" becomes "Ventas" plus filesExt. Folder names
        /// are checked as typed. An empty file name stays empty after ChangeExtension and is
        /// rejected by the next check.
        /// </summary>
        private void treeReportes_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (Presenter.NodeIsFile(this.tlExplorer.FocusedNode))
            {
                e.Value = Path.ChangeExtension(((string)e.Value).Trim(), Presenter.filesExt);
            }
            string newNodeName = (string)e.Value;
            if (string.IsNullOrEmpty(newNodeName))
            {
                e.Valid = false;
                e.ErrorText = "Nombre inválido";
                return;
            }
            // File names are tested against the invalid file-name characters, which include path
            // separators. Folder names are tested only against the invalid path characters.
            if ((Presenter.NodeIsFile(this.tlExplorer.FocusedNode) && newNodeName.LastIndexOfAny(Path.GetInvalidFileNameChars()) >= 0) ||
                (!Presenter.NodeIsFile(this.tlExplorer.FocusedNode) && newNodeName.LastIndexOfAny(Path.GetInvalidPathChars()) >= 0))
            {
                e.Valid = false;
                e.ErrorText = "Nombre inválido";
                return;
            }
            // The old full path is read from the full-name column. When the presenter returns
            // false, Valid is false and the editor reports ErrorText instead of accepting the new
            // name.
            e.Valid = Presenter.RenameItem(this.tlExplorer.FocusedNode.GetDisplayText(FileExplorerPresenter.STRCOLFULLNAME), newNodeName);
            if (!e.Valid)
            {
                e.ErrorText = "Ocurrió un error al renombrar el reporte o su diseño.";
            }
        }
        #endregion Event bbiRename

        #region Event bbiDelete
        private void bbiDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            Presenter.EliminaSeleccion();
        }
        #endregion Event bbiDelete

        #region Event bbiNewReporte        
        private void bbiNuevoReporte_ItemClick(object sender, ItemClickEventArgs e)
        {
            Presenter.AddNewReport();
        }
        #endregion Event bbiNewReporte

        #region Event bbiCopy
        private void bbiCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            Presenter.CopyToClipboard(false);
        }
        #endregion Event bbiCopy

        #region Event bbiCut
        private void bbiCut_ItemClick(object sender, ItemClickEventArgs e)
        {
            Presenter.CopyToClipboard(true);
        }
        #endregion Event bbiCut

        #region Event bbiPaste
        private void bbiPaste_ItemClick(object sender, ItemClickEventArgs e)
        {
            Presenter.PasteFromClipboard();
        }
        /// <summary>
        /// F2 applies the same rule as the rename button (one selected node, not the root). The key
        /// is marked handled even when the rename is refused, so the tree does no default F2
        /// processing.
        /// </summary>
        private void tlExplorer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (this.tlExplorer.Selection.Count == 1 &&
                    !this.Presenter.NodeIsRootNode(this.tlExplorer.FocusedNode))
                {
                    this.DoRenameNode();
                }
                e.Handled = true;
            }
        }
        #endregion Event bbiPaste
        /// <summary>
        /// Gathers the focused node's full path and, for files, any related paths the presenter
        /// adds. It refuses the rename if any of them is a system file. Any stops at the first
        /// match, so the out variable names that first system file in the message. Otherwise it
        /// unlocks editing, focuses the name column and opens the editor; the rename then finishes
        /// in ValidatingEditor.
        /// </summary>
        private void DoRenameNode()
        {
            string fileName = this.tlExplorer.FocusedNode.GetDisplayText(FileExplorerPresenter.STRCOLFULLNAME);
            List<string> filesToProcess = new List<string>();
            filesToProcess.Add(fileName);
            if (Presenter.NodeIsFile(this.tlExplorer.FocusedNode))
            {
                this.Presenter.OnAddFileToProcessList(filesToProcess, fileName);
            }
            string fileDeSistema = null;
            if (filesToProcess.Any(f => this.Presenter.EsDeSistema(f, out fileDeSistema)))
            {
                MessageBox.Show(this.tlExplorer, string.Format("No se puede renombrar {0} ya que es parte de la instalación de OPUS."
                                , fileDeSistema), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.tlExplorer.OptionsBehavior.Editable = true;
            this.tlExplorer.FocusedColumn = this.colName;
            this.tlExplorer.ShowEditor();
        }
        #region Event treeExplorer
        /// <summary>
        /// A double-click previews only when the design button is enabled, meaning reports can run
        /// and exactly one file is selected, and when the clicked node's type column is Archivo.
        /// Clicks on empty space are ignored.
        /// </summary>
        private void tlFolders_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hit = this.tlExplorer.CalcHitInfo(new Point(e.X, e.Y));
            if (hit.Node == null) return;
            if (this.bbiDesign.Enabled)
            {
                if ((TipoItem)hit.Node.GetValue(FileExplorerPresenter.STRCOLTYPE) == TipoItem.Archivo)
                {
                    Presenter.PreviewReport();
                }
            }
        }
        private void tlExplorer_SelectionChanged(object sender, System.EventArgs e)
        {
            RevisaEnabledButtons();
        }
        private void clipboardMonitor1_ClipboardChanged(object sender, ClipboardChangedEventArgs e)
        {
            RevisaEnabledButtons();
        }
        /// <summary>
        /// A right-click on a node outside the current selection clears the selection, so the menu
        /// acts on that node alone. The node is focused before the custom popReporter is shown, and
        /// Allow=false suppresses the tree's own menu.
        /// </summary>
        private void tlExplorer_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.Menu is TreeListNodeMenu)
            {
                if (!this.tlExplorer.Selection.Contains(((TreeListNodeMenu)e.Menu).Node))
                {
                    this.tlExplorer.Selection.Clear();
                }
                this.tlExplorer.FocusedNode = ((TreeListNodeMenu)e.Menu).Node;
                this.popReporter.ShowPopup(this.tlExplorer.PointToScreen(e.Point));
                e.Allow = false;
            }
        }
        #endregion Event treeExplorer

        #region Drag and Drop
        /// <summary>
        /// Only a press on a cell arms a drag; presses on headers or empty space leave hitInfo
        /// null, so MouseMove does nothing.
        /// </summary>
        private void tlExplorer_MouseDown(object sender, MouseEventArgs e)
        {
            this.hitInfo = this.tlExplorer.CalcHitInfo(new Point(e.X, e.Y));
            if (this.hitInfo.HitInfoType != HitInfoType.Cell)
            {
                this.hitInfo = null;
            }
        }
        private void tlExplorer_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.hitInfo == null || this.tlExplorer.Selection == null) return;
            if (e.Button != MouseButtons.Left) return;

            // The rectangle is the system drag size centred on the press point. With a 4x4 drag
            // size and a press at (100,50), it covers x 98..101 and y 48..51; the drag starts once
            // the pointer leaves it.
            Rectangle dragRect = new Rectangle(new Point(this.hitInfo.MousePoint.X - SystemInformation.DragSize.Width / 2,
                this.hitInfo.MousePoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);

            if (!dragRect.Contains(new Point(e.X, e.Y)))
            {
                if (this.hitInfo.HitInfoType == HitInfoType.Cell)
                {
                    // The payload is the presenter's list of unique files for the selection, as a
                    // FileDrop. Both copy and move are offered, and the target picks one.
                    this.DoDragDrop(new DataObject(DataFormats.FileDrop, Presenter.GetUniqueFilesToProcessFromSelection()), DragDropEffects.Copy | DragDropEffects.Move);
                }
                this.hitInfo = null;
                // Marking the mouse event handled stops the tree from also treating this move as a
                // selection drag.
                DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            }
        }
        private void tlExplorer_MouseUp(object sender, MouseEventArgs e)
        {
            this.hitInfo = null;
        }
        private void tlExplorer_DragOver(object sender, DragEventArgs e)
        {
            // The effect starts at None, so every early return rejects the drop: data that is not
            // a file list, or a pointer that is not over a node.
            e.Effect = DragDropEffects.None;
            if (!e.Data.GetDataPresent(DataFormats.FileDrop)) return;
            var hit = this.tlExplorer.CalcHitInfo(this.tlExplorer.PointToClient(new Point(e.X, e.Y)));
            if (hit.Node == null) return;
            //A. move? (shift is pressed)
            if ((e.KeyState & 4) == 4 && (e.AllowedEffect & (DragDropEffects.Move)) == DragDropEffects.Move)
            {
                e.Effect = DragDropEffects.Move;
                return;
            }
            //B. copy? (ctrl is pressed)
            if ((e.KeyState & 8) == 8 && (e.AllowedEffect & (DragDropEffects.Copy)) == DragDropEffects.Copy)
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            //C. copy? if move is allowed and it is between drives
            if ((e.AllowedEffect & (DragDropEffects.Move)) == DragDropEffects.Move)
            {
                e.Effect = DragDropEffects.Move;
                var f = ((string[])e.Data.GetData(DataFormats.FileDrop));
                if (f.Length > 0
                    && !f[0].ToUpper().StartsWith(Path.GetPathRoot(Presenter.GetPathNode(hit.Node)))
                    && (e.AllowedEffect & (DragDropEffects.Copy)) == DragDropEffects.Copy)
                {
                    e.Effect = DragDropEffects.Copy;
                    return;
                }
            }
            else
                e.Effect = DragDropEffects.None;
        }
        /// <summary>
        /// Passes the dropped paths, the target node's folder path and the effect last chosen in
        /// DragOver to the presenter, which performs the copy or move.
        /// </summary>
        private void tlExplorer_DragDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop)) return;
            var hit = this.tlExplorer.CalcHitInfo(this.tlExplorer.PointToClient(new Point(e.X, e.Y)));
            if (hit.Node == null) return;
            string[] formats = ((string[])e.Data.GetData(DataFormats.FileDrop));
            Presenter.RecibeArchivos(formats, Presenter.GetPathNode(hit.Node), e.Effect);
        }
        /// <summary>
        /// Every dragged node shows image 0 of the tree's image list.
        /// </summary>
        private void tlExplorer_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
            e.ImageIndex = 0;
        }
        #endregion Drag and Drop

        #region Component Designer generated code
        /// <summary>
        /// Disposing the components container also disposes the image list, bar manager and popup
        /// menu that were created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. bar2 is the docked main toolbar. popReporter is the context menu; it
        /// adds copy, cut, paste and the hidden PDF item. The tree is multi-select, keyed on Path,
        /// and starts read-only. The hidden clipboardMonitor1 raises ClipboardChanged. Every event
        /// handler in the class is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportExplorerView));
            this.bbiNewFolder = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiDelete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiRename = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiDesign = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiPaste = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiCut = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiViewParameters = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiPreview = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiCopy = new DevExpress.XtraBars.BarLargeButtonItem();
            this.imTree = new System.Windows.Forms.ImageList(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bbiImprimir = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiExportarExcel = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiSeleccionarCarpeta = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiNuevoReporte = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bbiExportarPdf = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tlExplorer = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.edNombre = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ColFullName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colReportType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clipboardMonitor1 = new ClipboardMonitor();
            this.popReporter = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlExplorer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edNombre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popReporter)).BeginInit();
            this.SuspendLayout();
            // 
            // bbiNewFolder
            // 
            this.bbiNewFolder.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.bbiNewFolder.Caption = "Nueva carpeta";
            this.bbiNewFolder.Glyph = Resources.ReporteadorNuevaCarpeta16;
            this.bbiNewFolder.Hint = "Crear nueva carpeta";
            this.bbiNewFolder.Id = 0;
            this.bbiNewFolder.LargeGlyph = Resources.ReporteadorNuevaCarpeta24;
            this.bbiNewFolder.Name = "bbiNewFolder";
            this.bbiNewFolder.ShowCaptionOnBar = false;
            this.bbiNewFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewFolder_ItemClick);
            // 
            // bbiDelete
            // 
            this.bbiDelete.Caption = "Eliminar";
            this.bbiDelete.Glyph = Resources.ReporteadorEliminar16;
            this.bbiDelete.Hint = "Eliminar el elemento seleccionado";
            this.bbiDelete.Id = 7;
            this.bbiDelete.ImageIndex = 0;
            this.bbiDelete.LargeGlyph = Resources.ReporteadorEliminar24;
            this.bbiDelete.Name = "bbiDelete";
            this.bbiDelete.ShowCaptionOnBar = false;
            this.bbiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelete_ItemClick);
            // 
            // bbiRename
            // 
            this.bbiRename.Caption = "Cambiar nombre";
            this.bbiRename.Glyph = Resources.ReporteadorRenombrar16;
            this.bbiRename.Hint = "Cambiar el nombre el elemento seleccionado";
            this.bbiRename.Id = 8;
            this.bbiRename.LargeGlyph = Resources.ReporteadorRenombrar24;
            this.bbiRename.Name = "bbiRename";
            this.bbiRename.ShowCaptionOnBar = false;
            this.bbiRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRename_ItemClick);
            // 
            // bbiDesign
            // 
            this.bbiDesign.Caption = "Diseñar";
            this.bbiDesign.Glyph = Resources.ReporteadorDiseñar16;
            this.bbiDesign.Hint = "Diseñar el reporte seleccionado";
            this.bbiDesign.Id = 12;
            this.bbiDesign.LargeGlyph = Resources.ReporteadorDiseñar24;
            this.bbiDesign.Name = "bbiDesign";
            this.bbiDesign.ShowCaptionOnBar = false;
            this.bbiDesign.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesign_ItemClick);
            // 
            // bbiPaste
            // 
            this.bbiPaste.Caption = "Pegar";
            this.bbiPaste.Glyph = Resources.ReporteadorPegar16;
            this.bbiPaste.Id = 13;
            this.bbiPaste.LargeGlyph = Resources.ReporteadorPegar24;
            this.bbiPaste.Name = "bbiPaste";
            this.bbiPaste.ShowCaptionOnBar = false;
            this.bbiPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPaste_ItemClick);
            // 
            // bbiCut
            // 
            this.bbiCut.Caption = "Cortar";
            this.bbiCut.Glyph = Resources.ReporteadorCortar16;
            this.bbiCut.Id = 15;
            this.bbiCut.ImageIndex = 2;
            this.bbiCut.LargeGlyph = Resources.ReporteadorCortar24;
            this.bbiCut.Name = "bbiCut";
            this.bbiCut.ShowCaptionOnBar = false;
            this.bbiCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCut_ItemClick);
            // 
            // bbiViewParameters
            // 
            this.bbiViewParameters.Caption = "Parámetros";
            this.bbiViewParameters.Glyph = Resources.ReporteadorOpciones16;
            this.bbiViewParameters.Hint = "Parámetros del reporte seleccionado";
            this.bbiViewParameters.Id = 20;
            this.bbiViewParameters.LargeGlyph = Resources.ReporteadorOpciones24;
            this.bbiViewParameters.LargeImageIndex = 5;
            this.bbiViewParameters.Name = "bbiViewParameters";
            this.bbiViewParameters.ShowCaptionOnBar = false;
            this.bbiViewParameters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiViewParameters_ItemClick);
            // 
            // bbiPreview
            // 
            this.bbiPreview.Caption = "Vista Previa";
            this.bbiPreview.Glyph = Resources.ReporteadorVistaPrevia161;
            this.bbiPreview.Hint = "Vista previa del reporte seleccionado";
            this.bbiPreview.Id = 29;
            this.bbiPreview.LargeGlyph = Resources.ReporteadorVistaPrevia24;
            this.bbiPreview.Name = "bbiPreview";
            this.bbiPreview.ShowCaptionOnBar = false;
            this.bbiPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPreview_ItemClick);
            // 
            // bbiCopy
            // 
            this.bbiCopy.Caption = "Copiar";
            this.bbiCopy.Glyph = Resources.ReporteadorCopiar16;
            this.bbiCopy.Id = 30;
            this.bbiCopy.ImageIndex = 1;
            this.bbiCopy.LargeGlyph = Resources.ReporteadorCopiar24;
            this.bbiCopy.Name = "bbiCopy";
            this.bbiCopy.ShowCaptionOnBar = false;
            this.bbiCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopy_ItemClick);
            // 
            // imTree
            // 
            this.imTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imTree.ImageStream")));
            this.imTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imTree.Images.SetKeyName(0, "cerrada.ico");
            this.imTree.Images.SetKeyName(1, "abierta.ico");
            this.imTree.Images.SetKeyName(2, "nueva carpeta16.ico");
            this.imTree.Images.SetKeyName(3, "carpeta_abierta16.ico");
            this.imTree.Images.SetKeyName(4, "nuevo reporte16.ico");
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiPreview,
            this.bbiImprimir,
            this.bbiExportarExcel,
            this.bbiExportarPdf,
            this.bbiViewParameters,
            this.bbiDesign,
            this.bbiNewFolder,
            this.bbiNuevoReporte,
            this.bbiDelete,
            this.bbiRename,
            this.bbiCopy,
            this.bbiCut,
            this.bbiPaste,
            this.bbiSeleccionarCarpeta});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 33;
            // 
            // bar2
            // 
            this.bar2.BarName = "ReporterTools";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPreview),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiImprimir),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportarExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiViewParameters, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesign),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSeleccionarCarpeta),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNewFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNuevoReporte),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDelete)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Herramientas de reporteo";
            // 
            // bbiImprimir
            // 
            this.bbiImprimir.Caption = "Imprimir";
            this.bbiImprimir.Glyph = Resources.ReporteadorImprimir16;
            this.bbiImprimir.Hint = "Imprime el reporte seleccionado";
            this.bbiImprimir.Id = 1;
            this.bbiImprimir.LargeGlyph = Resources.ReporteadorImprimir24;
            this.bbiImprimir.Name = "bbiImprimir";
            this.bbiImprimir.ShowCaptionOnBar = false;
            this.bbiImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiImprimir_ItemClick);
            // 
            // bbiExportarExcel
            // 
            this.bbiExportarExcel.Caption = "Exportar a Excel";
            this.bbiExportarExcel.Glyph = Resources.ReporteadorExportarExcel16;
            this.bbiExportarExcel.Hint = "Exporta a excel los reportes seleccionados";
            this.bbiExportarExcel.Id = 2;
            this.bbiExportarExcel.LargeGlyph = Resources.ReporteadorExportarExcel24;
            this.bbiExportarExcel.Name = "bbiExportarExcel";
            this.bbiExportarExcel.ShowCaptionOnBar = false;
            this.bbiExportarExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportarExcel_ItemClick);
            // 
            // bbiSeleccionarCarpeta
            // 
            this.bbiSeleccionarCarpeta.Caption = "Seleccionar carpeta de exploración";
            this.bbiSeleccionarCarpeta.Glyph = Resources.ReporteadorSeleccionarCarpeta16;
            this.bbiSeleccionarCarpeta.Id = 32;
            this.bbiSeleccionarCarpeta.LargeGlyph = Resources.ReporteadorSeleccionarCarpeta24;
            this.bbiSeleccionarCarpeta.Name = "bbiSeleccionarCarpeta";
            this.bbiSeleccionarCarpeta.ShowCaptionOnBar = false;
            this.bbiSeleccionarCarpeta.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSeleccionarCarpeta_ItemClick);
            // 
            // bbiNuevoReporte
            // 
            this.bbiNuevoReporte.Caption = "Nuevo Reporte";
            this.bbiNuevoReporte.Glyph = Resources.ReporteadorNuevoReporte16;
            this.bbiNuevoReporte.Id = 30;
            this.bbiNuevoReporte.LargeGlyph = Resources.ReporteadorNuevoReporte24;
            this.bbiNuevoReporte.Name = "bbiNuevoReporte";
            this.bbiNuevoReporte.ShowCaptionOnBar = false;
            this.bbiNuevoReporte.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNuevoReporte_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(371, 32);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 651);
            this.barDockControlBottom.Size = new System.Drawing.Size(371, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 32);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 619);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(371, 32);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 619);
            // 
            // bbiExportarPdf
            // 
            this.bbiExportarPdf.Caption = "Exportar a PDF";
            this.bbiExportarPdf.Glyph = Resources.ReporteadorExportarPdf16;
            this.bbiExportarPdf.Id = 3;
            this.bbiExportarPdf.LargeGlyph = Resources.ReporteadorExportarPdf24;
            this.bbiExportarPdf.Name = "bbiExportarPdf";
            this.bbiExportarPdf.ShowCaptionOnBar = false;
            this.bbiExportarPdf.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // tlExplorer
            // 
            this.tlExplorer.AllowDrop = true;
            this.tlExplorer.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.ColFullName,
            this.colType,
            this.colReportType});
            this.tlExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlExplorer.KeyFieldName = "Path";
            this.tlExplorer.Location = new System.Drawing.Point(0, 32);
            this.tlExplorer.Name = "tlExplorer";
            this.tlExplorer.OptionsBehavior.Editable = false;
            this.tlExplorer.OptionsBehavior.ImmediateEditor = false;
            this.tlExplorer.OptionsSelection.InvertSelection = true;
            this.tlExplorer.OptionsSelection.MultiSelect = true;
            this.tlExplorer.OptionsView.AutoWidth = false;
            this.tlExplorer.OptionsView.ShowHorzLines = false;
            this.tlExplorer.OptionsView.ShowIndicator = false;
            this.tlExplorer.OptionsView.ShowVertLines = false;
            this.tlExplorer.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.edNombre});
            this.tlExplorer.SelectImageList = this.imTree;
            this.tlExplorer.Size = new System.Drawing.Size(371, 619);
            this.tlExplorer.TabIndex = 12;
            this.tlExplorer.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.treeReportes_ValidatingEditor);
            this.tlExplorer.SelectionChanged += new System.EventHandler(this.tlExplorer_SelectionChanged);
            this.tlExplorer.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.tlExplorer_CalcNodeDragImageIndex);
            this.tlExplorer.HiddenEditor += new System.EventHandler(this.tlExplorer_HiddenEditor);
            this.tlExplorer.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.tlExplorer_PopupMenuShowing);
            this.tlExplorer.DragDrop += new System.Windows.Forms.DragEventHandler(this.tlExplorer_DragDrop);
            this.tlExplorer.DragOver += new System.Windows.Forms.DragEventHandler(this.tlExplorer_DragOver);
            this.tlExplorer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tlExplorer_KeyDown);
            this.tlExplorer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tlFolders_MouseDoubleClick);
            this.tlExplorer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tlExplorer_MouseDown);
            this.tlExplorer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tlExplorer_MouseMove);
            this.tlExplorer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tlExplorer_MouseUp);
            // 
            // colName
            // 
            this.colName.AllowIncrementalSearch = false;
            this.colName.Caption = "Nombre";
            this.colName.ColumnEdit = this.edNombre;
            this.colName.FieldName = "Name";
            this.colName.MinWidth = 43;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowSort = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 230;
            // 
            // edNombre
            // 
            this.edNombre.AutoHeight = false;
            this.edNombre.Name = "edNombre";
            // 
            // ColFullName
            // 
            this.ColFullName.Caption = "Full Name";
            this.ColFullName.FieldName = "FullName";
            this.ColFullName.Name = "ColFullName";
            // 
            // colType
            // 
            this.colType.Caption = "Tipo de item";
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            // 
            // colReportType
            // 
            this.colReportType.Caption = "Tipo de reporte";
            this.colReportType.FieldName = "ReportType";
            this.colReportType.Name = "colReportType";
            this.colReportType.OptionsColumn.AllowEdit = false;
            this.colReportType.OptionsColumn.AllowFocus = false;
            this.colReportType.OptionsColumn.AllowSort = false;
            this.colReportType.Visible = true;
            this.colReportType.VisibleIndex = 1;
            this.colReportType.Width = 150;
            // 
            // clipboardMonitor1
            // 
            this.clipboardMonitor1.BackColor = System.Drawing.Color.Red;
            this.clipboardMonitor1.Location = new System.Drawing.Point(268, 643);
            this.clipboardMonitor1.Name = "clipboardMonitor1";
            this.clipboardMonitor1.Size = new System.Drawing.Size(75, 23);
            this.clipboardMonitor1.TabIndex = 17;
            this.clipboardMonitor1.Text = "clipboardMonitor1";
            this.clipboardMonitor1.Visible = false;
            this.clipboardMonitor1.ClipboardChanged += new System.EventHandler<ClipboardChangedEventArgs>(this.clipboardMonitor1_ClipboardChanged);
            // 
            // popReporter
            // 
            this.popReporter.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPreview),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiImprimir),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportarExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportarPdf),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiViewParameters, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesign),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNewFolder, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCut),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPaste)});
            this.popReporter.Manager = this.barManager1;
            this.popReporter.Name = "popReporter";
            // 
            // ReportExplorerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clipboardMonitor1);
            this.Controls.Add(this.tlExplorer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ReportExplorerView";
            this.Size = new System.Drawing.Size(371, 651);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlExplorer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edNombre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popReporter)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
