/*
 * A WinForms control that lists error rows in a DevExpress grid above a read-only memo footer, and
 * lets the user copy rows, select all rows, save everything to a text file or jump to a row's
 * object. Callers push state in through SetDataSource, SetFooter and SetCurrentProjectId, and
 * SetDataSource raises ErrorListPopulated once the rows are bound. Right-clicking a row area or
 * pressing the Apps key opens the popup menu. Double-click, the popup's "Ir a" item and the
 * toolbar "Ir a" button all go through EjecutaIrA, which raises IrA with the focused row's
 * ObjectOid and ResultType.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    using JalreRex.Windows.UserInterfaceModel;

    [ToolboxItem(false)]
    public class ErrorViewerControl : UserControl
    {
        /// <summary>
        /// Appended to the first footer line to build the default save file name; null until
        /// SetCurrentProjectId runs, and concatenating null adds nothing.
        /// </summary>
        private string currentProjectId;

        private IContainer components;
        private GridColumn gridColumnDescripcion;
        private GridColumn gridColumnTipo;
        private JalreRexGridControl gridControl;
        private JalreRexGridView gridView;
        private MemoEdit memoEdit;
        private Splitter splitter;
        private PopupMenu popupMenu;
        private BarButtonItem barButtonItemCopiar;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItem1;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonGuardar;
        private SaveFileDialog saveFileDialog;
        private GridColumn gridColumnDesc;
        private BarButtonItem barButtonIrA;
        private GridColumn gridColumnObjectOid;
        private ToolStripButton toolStripButtonDepurar;
        private ToolStripButton toolStripButtonIrA;

        public delegate void IrAEventHandler(object sender, IrAEventArgs e);

        public event EventHandler ErrorListPopulated;

        public event IrAEventHandler IrA;

        public event EventHandler Depurar;

        /// <summary>
        /// Hit info from the last mouse-down; null when the view's hit info is not a GridHitInfo.
        /// </summary>
        protected GridHitInfo MouseDownGridHitInfo { get; set; }

        public ErrorViewerControl()
        {
            this.InitializeComponent();
            
            // These two handlers are wired here, while the designer code wires DoubleClick.
            this.gridView.MouseDown += this.GridControlMouseDown;
            this.gridView.KeyUp += this.GridViewKeyUp;
        }

        public void SetFooter(string[] footText)
        {
            this.memoEdit.Lines = footText;
        }

        public void SetDataSource(List<ErrorRow> dataSource)
        {
            this.gridControl.DataSource = dataSource;
            // Raised after binding so that handlers already see the new rows.
            this.OnErrorListPopulated();
        }

        public void SetCurrentProjectId(string id)
        {
            this.currentProjectId = id;
        }

        protected void ShowViewPopup(Control control, Point location)
        {
            // Focus first so the menu commands act on this control's grid.
            this.Focus();
            this.popupMenu.ShowPopup(control.PointToScreen(location));
        }

        protected void OnErrorListPopulated()
        {
            if (this.ErrorListPopulated != null)
            {
                this.ErrorListPopulated(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// True only for row-related hit areas: rows, cells, row indicators, row details and the
        /// empty area below the rows. Column headers and other areas return false, so
        /// right-clicking them shows no menu.
        /// </summary>
        private bool IsValidAreaForViewPopup(GridHitInfo gridHitInfo)
        {
            if (gridHitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow ||
                gridHitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowDetailIndicator ||
                gridHitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowDetailEdge ||
                gridHitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.Row ||
                gridHitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowIndicator ||
                gridHitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowDetail ||
                gridHitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell)
            {
                return true;
            }

            return false;
        }

        private void GridViewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                // A key press has no mouse position, so the menu opens near the grid's top-left
                // corner, at (1,1) in grid coordinates.
                this.ShowViewPopup(this.gridControl, new Point(1, 1));
            }
        }

        private void GridControlMouseDown(object sender, MouseEventArgs e)
        {
            this.MouseDownGridHitInfo = this.gridControl.MainView.CalcHitInfo(e.Location) as GridHitInfo;

            if (this.MouseDownGridHitInfo != null && e.Button == MouseButtons.Right && this.IsValidAreaForViewPopup(this.MouseDownGridHitInfo))
            {
                this.ShowViewPopup(this.gridControl, e.Location);
            }
        }

        private void BarButtonItemCopiarItemClick(object sender, ItemClickEventArgs e)
        {
            this.gridView.CopyToClipboard();
        }

        private void BarButtonItem1ItemClick(object sender, ItemClickEventArgs e)
        {
            this.gridView.SelectAll();
        }

        private void ToolStripButton1Click(object sender, EventArgs e)
        {
            this.GuardarLista();
        }

        private void GuardarLista()
        {
            // The first footer line is needed to build the file name, so an empty footer means
            // nothing is saved.
            if (this.memoEdit.Lines.Length == 0)
            {
                return;
            }

            // For example, footer line "Errores: " and project id "P1" give "Errores: P1.txt",
            // which GetValidFileName turns into "Errores P1.txt".
            string fileName = this.memoEdit.Lines[0] + this.currentProjectId + ".txt";
            fileName = this.GetValidFileName(fileName);
            this.saveFileDialog.FileName = fileName;

            if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // FileMode.Create replaces any existing file with the same name.
            FileStream fileStream = new FileStream(this.saveFileDialog.FileName, FileMode.Create);
            StreamWriter streamWriter = new StreamWriter(fileStream);

            foreach (string lin in this.memoEdit.Lines)
            {
                streamWriter.WriteLine(lin);
            }

            // The blank line separates the footer from the grid. Flush pushes the buffered footer
            // text into fileStream before ExportToText writes to the same stream directly; without
            // it, the grid text would land before the footer.
            streamWriter.WriteLine();
            streamWriter.Flush();

            this.gridView.ExportToText(fileStream);
            streamWriter.Close();
            fileStream.Close();
        }

        private void GridViewDoubleClick(object sender, EventArgs e)
        {
            this.EjecutaIrA();
        }

        private void BarButtonIrAItemClick(object sender, ItemClickEventArgs e)
        {
            this.EjecutaIrA();
        }

        private void EjecutaIrA()
        {
            if (this.IrA == null)
            {
                return;
            }

            // The values are read by field name from the focused row's data, so the ObjectOid
            // column does not have to be visible.
            object objectOid = this.gridView.GetFocusedRowCellValue("ObjectOid");
            object resultTypeObj = this.gridView.GetFocusedRowCellValue("ResultType");
            string resultType = resultTypeObj == null ? string.Empty : resultTypeObj.ToString();
            if (objectOid != null)
            {
                // The cast requires a boxed int, or it throws InvalidCastException. A null
                // ObjectOid raises no event, and a null ResultType is sent as an empty string.
                this.IrA(this, new IrAEventArgs((int)objectOid, resultType));
            }
        }

        private void ToolStripButtonDepurarClick(object sender, EventArgs e)
        {
            if (this.Depurar != null)
            {
                // The toolbar button, not this control, is passed on as the sender.
                this.Depurar(sender, e);
            }
        }

        private void ToolStripButtonIrAClick(object sender, EventArgs e)
        {
            this.EjecutaIrA();
        }

        /// <summary>
        /// Invalid characters are removed, not replaced, so a name made only of invalid characters
        /// becomes an empty string.
        /// </summary>
        private string GetValidFileName(string fileName)
        {
            string result = fileName;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                result = result.Replace(c.ToString(CultureInfo.InvariantCulture), string.Empty);
            }

            return result;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ErrorViewerControl));
            this.gridControl = new JalreRexGridControl();
            this.gridView = new JalreRexGridView();
            this.gridColumnDescripcion = new GridColumn();
            this.gridColumnTipo = new GridColumn();
            this.gridColumnDesc = new GridColumn();
            this.gridColumnObjectOid = new GridColumn();
            this.memoEdit = new MemoEdit();
            this.splitter = new Splitter();
            this.popupMenu = new PopupMenu(this.components);
            this.barButtonItemCopiar = new BarButtonItem();
            this.barButtonItem1 = new BarButtonItem();
            this.barButtonIrA = new BarButtonItem();
            this.barManager = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.toolStripButtonGuardar = new ToolStripButton();
            this.toolStrip = new ToolStrip();
            this.toolStripButtonDepurar = new ToolStripButton();
            this.toolStripButtonIrA = new ToolStripButton();
            this.saveFileDialog = new SaveFileDialog();
            ((ISupportInitialize)this.gridControl).BeginInit();
            ((ISupportInitialize)this.gridView).BeginInit();
            ((ISupportInitialize)this.memoEdit.Properties).BeginInit();
            ((ISupportInitialize)this.popupMenu).BeginInit();
            ((ISupportInitialize)this.barManager).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();

            // gridControl
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.Location = new Point(0, 25);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new Size(622, 231);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new BaseView[] { this.gridView });

            // gridView
            this.gridView.BorderStyle = BorderStyles.Flat;
            this.gridView.ColumnPanelRowHeight = 37;
            this.gridView.Columns.AddRange(new GridColumn[] { this.gridColumnDescripcion, this.gridColumnTipo, this.gridColumnDesc, this.gridColumnObjectOid });
            this.gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowRowSizing = true;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.DoubleClick += this.GridViewDoubleClick;

            // gridColumnDescripcion
            this.gridColumnDescripcion.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnDescripcion.AppearanceHeader.TextOptions.Trimming = Trimming.EllipsisCharacter;
            this.gridColumnDescripcion.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridColumnDescripcion.Caption = "Descripción";
            this.gridColumnDescripcion.FieldName = "Description";
            this.gridColumnDescripcion.Name = "gridColumnDescripcion";
            this.gridColumnDescripcion.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnDescripcion.Width = 518;

            // gridColumnTipo
            this.gridColumnTipo.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnTipo.AppearanceHeader.TextOptions.Trimming = Trimming.EllipsisCharacter;
            this.gridColumnTipo.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridColumnTipo.Caption = "Tipo";
            this.gridColumnTipo.FieldName = "ResultType";
            this.gridColumnTipo.Name = "gridColumnTipo";
            this.gridColumnTipo.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnTipo.Width = 100;

            // gridColumnDesc
            this.gridColumnDesc.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnDesc.AppearanceHeader.TextOptions.Trimming = Trimming.EllipsisCharacter;
            this.gridColumnDesc.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridColumnDesc.Caption = "Descripción";
            this.gridColumnDesc.FieldName = "Descripcion";
            this.gridColumnDesc.Name = "gridColumnDesc";
            this.gridColumnDesc.Visible = true;
            this.gridColumnDesc.VisibleIndex = 0;

            // gridColumnObjectOid
            this.gridColumnObjectOid.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnObjectOid.AppearanceHeader.TextOptions.Trimming = Trimming.EllipsisCharacter;
            this.gridColumnObjectOid.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridColumnObjectOid.Caption = "ObjectOid";
            this.gridColumnObjectOid.FieldName = "ObjectOid";
            this.gridColumnObjectOid.Name = "gridColumnObjectOid";
            this.gridColumnObjectOid.OptionsColumn.ShowInCustomizationForm = false;

            // memoEdit
            this.memoEdit.Dock = DockStyle.Bottom;
            this.memoEdit.Location = new Point(0, 256);
            this.memoEdit.Name = "memoEdit";
            this.memoEdit.Properties.ReadOnly = true;
            this.memoEdit.Size = new Size(622, 20);
            this.memoEdit.TabIndex = 1;
            this.memoEdit.UseOptimizedRendering = true;

            // splitter
            this.splitter.Dock = DockStyle.Bottom;
            this.splitter.Location = new Point(0, 246);
            this.splitter.Name = "splitter";
            this.splitter.Size = new Size(622, 3);
            this.splitter.TabIndex = 3;
            this.splitter.TabStop = false;

            // popupMenu
            this.popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.barButtonItemCopiar),
                new LinkPersistInfo(this.barButtonItem1),
                new LinkPersistInfo(this.barButtonIrA)
            });
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";

            // barButtonItemCopiar
            this.barButtonItemCopiar.Caption = "Copiar";
            this.barButtonItemCopiar.Glyph = (Image)resources.GetObject("barButtonItemCopiar.Glyph");
            this.barButtonItemCopiar.Id = 0;
            this.barButtonItemCopiar.Name = "barButtonItemCopiar";
            this.barButtonItemCopiar.ItemClick += this.BarButtonItemCopiarItemClick;

            // barButtonItem1
            this.barButtonItem1.Caption = "Seleccionar todo";
            this.barButtonItem1.Glyph = (Image)resources.GetObject("barButtonItem1.Glyph");
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += this.BarButtonItem1ItemClick;

            // barButtonIrA
            this.barButtonIrA.Caption = "Ir a";
            this.barButtonIrA.Id = 2;
            this.barButtonIrA.Name = "barButtonIrA";
            this.barButtonIrA.ItemClick += this.BarButtonIrAItemClick;

            // barManager
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] { this.barButtonItemCopiar, this.barButtonItem1, this.barButtonIrA });
            this.barManager.MaxItemId = 3;

            // barDockControlTop
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(622, 0);

            // barDockControlBottom
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 276);
            this.barDockControlBottom.Size = new Size(622, 0);

            // barDockControlLeft
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Size = new Size(0, 276);

            // barDockControlRight
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(622, 0);
            this.barDockControlRight.Size = new Size(0, 276);

            // toolStripButtonGuardar
            this.toolStripButtonGuardar.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGuardar.Image = (Image)resources.GetObject("toolStripButtonGuardar.Image");
            this.toolStripButtonGuardar.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonGuardar.Name = "toolStripButtonGuardar";
            this.toolStripButtonGuardar.Size = new Size(23, 22);
            this.toolStripButtonGuardar.Text = "Guardar";
            this.toolStripButtonGuardar.ToolTipText = "Guardar";
            this.toolStripButtonGuardar.Visible = false;
            this.toolStripButtonGuardar.Click += this.ToolStripButton1Click;

            // toolStrip
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.toolStripButtonGuardar, this.toolStripButtonDepurar, this.toolStripButtonIrA });
            this.toolStrip.Location = new Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(622, 25);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "toolStrip1";

            // toolStripButtonDepurar
            this.toolStripButtonDepurar.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDepurar.Image = (Image)resources.GetObject("toolStripButtonDepurar.Image");
            this.toolStripButtonDepurar.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonDepurar.Name = "toolStripButtonDepurar";
            this.toolStripButtonDepurar.Size = new Size(23, 22);
            this.toolStripButtonDepurar.Text = "toolStripButton1";
            this.toolStripButtonDepurar.ToolTipText = "Depurar catálogos";
            this.toolStripButtonDepurar.Click += this.ToolStripButtonDepurarClick;

            // toolStripButtonIrA
            this.toolStripButtonIrA.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonIrA.Image = Properties.Resources.flechaderecha161;
            this.toolStripButtonIrA.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonIrA.Name = "toolStripButtonIrA";
            this.toolStripButtonIrA.Size = new Size(23, 22);
            this.toolStripButtonIrA.Text = "Ir a";
            this.toolStripButtonIrA.Click += this.ToolStripButtonIrAClick;

            // saveFileDialog
            this.saveFileDialog.DefaultExt = "txt";
            this.saveFileDialog.Filter = "Archivo de texto | *.txt";
            this.saveFileDialog.RestoreDirectory = true;

            // ErrorViewerControl
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.memoEdit);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ErrorViewerControl";
            this.Size = new Size(622, 276);
            ((ISupportInitialize)this.gridControl).EndInit();
            ((ISupportInitialize)this.gridView).EndInit();
            ((ISupportInitialize)this.memoEdit.Properties).EndInit();
            ((ISupportInitialize)this.popupMenu).EndInit();
            ((ISupportInitialize)this.barManager).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
