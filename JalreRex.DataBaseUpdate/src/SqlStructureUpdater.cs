/*
 * Shows a list of notification entries in a read-only DevExpress grid, one row per entry, with a
 * status icon, source version, target version and a details memo. The constructor fills the status
 * editor with three items, sets the caption from the database name and binds the list. Code
 * holding the same list calls RefreshView after changing it, from any thread, to redraw the rows.
 * The Continue button, which is also the accept button, closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace JalreRex.DataBaseUpdate
{
    public class SqlStructureUpdater : XtraForm
    {
        private IContainer components;
        private GridColumn gridColumnTargetVersion;
        private ImageList imageListIcons;
        private GridColumn gridColumnDetails;
        private GridColumn gridColumnSourceVersion;
        private SimpleButton simpleButtonContinue;
        private GridColumn gridColumnStatus;
        private GridView gridViewLog;
        private GridControl gridControlLog;
        private BackgroundWorker backgroundWorkerUpdater;
        private RepositoryItemMemoExEdit repositoryItemMemoExEditDetails;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxStatus;

        public SqlStructureUpdater()
        {
            InitializeComponent();
        }

        public SqlStructureUpdater(List<NotificationEntry> notificaciones, string databaseName)
            : this()
        {
            // Each item's value (0, 1, 2) is matched against a row's IconIndex, and its image
            // index picks the image at that position in imageListIcons; for example IconIndex 1
            // shows the StatusFail text with the second image.
            repositoryItemImageComboBoxStatus.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.StatusSuccesful, 0, 0));
            repositoryItemImageComboBoxStatus.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.StatusFail, 1, 1));
            repositoryItemImageComboBoxStatus.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.StatusNoSqlFileAvailable, 2, 2));
            var titulo = string.Format(Resources.CaptionFormSqlStructureUpdater, databaseName);
            Text = titulo;
            // The grid binds to the caller's list itself, and a plain List raises no change
            // events, so entries added or changed later appear only after RefreshView.
            gridControlLog.DataSource = notificaciones;
        }

        public void RefreshView()
        {
            // Guards against a call made before InitializeComponent has created the grid.
            if (gridControlLog == null)
            {
                return;
            }

            // From a non-UI thread the method re-enters itself through Invoke, which blocks until
            // the UI thread has run the refresh.
            if (gridControlLog.InvokeRequired)
            {
                gridControlLog.Invoke(new Action(RefreshView));
            }
            else
            {
                gridControlLog.RefreshDataSource();
            }
        }

        private void SimpleButtonContinueClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// components owns imageListIcons, so it is disposed here along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the columns to the IconIndex, SourceVersion, TargetVersion and MessageStatus
        /// fields and turns off sorting, filtering, grouping and column moving.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(SqlStructureUpdater));
            gridColumnTargetVersion = new GridColumn();
            imageListIcons = new ImageList(components);
            gridColumnDetails = new GridColumn();
            repositoryItemMemoExEditDetails = new RepositoryItemMemoExEdit();
            gridColumnSourceVersion = new GridColumn();
            simpleButtonContinue = new SimpleButton();
            gridColumnStatus = new GridColumn();
            repositoryItemImageComboBoxStatus = new RepositoryItemImageComboBox();
            gridViewLog = new GridView();
            gridControlLog = new GridControl();
            backgroundWorkerUpdater = new BackgroundWorker();
            ((ISupportInitialize)repositoryItemMemoExEditDetails).BeginInit();
            ((ISupportInitialize)repositoryItemImageComboBoxStatus).BeginInit();
            ((ISupportInitialize)gridViewLog).BeginInit();
            ((ISupportInitialize)gridControlLog).BeginInit();
            SuspendLayout();
            // 
            // gridColumnTargetVersion
            // 
            gridColumnTargetVersion.AppearanceCell.Options.UseTextOptions = true;
            gridColumnTargetVersion.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumnTargetVersion.AppearanceHeader.Options.UseTextOptions = true;
            gridColumnTargetVersion.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumnTargetVersion.Caption = "Versión Destino";
            gridColumnTargetVersion.FieldName = "TargetVersion";
            gridColumnTargetVersion.Name = "gridColumnTargetVersion";
            gridColumnTargetVersion.OptionsColumn.AllowEdit = false;
            gridColumnTargetVersion.Visible = true;
            gridColumnTargetVersion.VisibleIndex = 2;
            gridColumnTargetVersion.Width = 95;
            // 
            // imageListIcons
            // 
            imageListIcons.ImageStream = (ImageListStreamer)resources.GetObject("imageListIcons.ImageStream");
            imageListIcons.TransparentColor = Color.Transparent;
            imageListIcons.Images.SetKeyName(0, "accept.png");
            imageListIcons.Images.SetKeyName(1, "delete.png");
            imageListIcons.Images.SetKeyName(2, "information.png");
            // 
            // gridColumnDetails
            // 
            gridColumnDetails.AppearanceHeader.Options.UseTextOptions = true;
            gridColumnDetails.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumnDetails.Caption = "Detalles";
            gridColumnDetails.ColumnEdit = repositoryItemMemoExEditDetails;
            gridColumnDetails.FieldName = "MessageStatus";
            gridColumnDetails.Name = "gridColumnDetails";
            gridColumnDetails.Visible = true;
            gridColumnDetails.VisibleIndex = 3;
            gridColumnDetails.Width = 190;
            // 
            // repositoryItemMemoExEditDetails
            // 
            repositoryItemMemoExEditDetails.AutoHeight = false;
            repositoryItemMemoExEditDetails.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            repositoryItemMemoExEditDetails.Name = "repositoryItemMemoExEditDetails";
            repositoryItemMemoExEditDetails.ReadOnly = true;
            repositoryItemMemoExEditDetails.ScrollBars = ScrollBars.Vertical;
            repositoryItemMemoExEditDetails.ShowIcon = false;
            // 
            // gridColumnSourceVersion
            // 
            gridColumnSourceVersion.AppearanceCell.Options.UseTextOptions = true;
            gridColumnSourceVersion.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumnSourceVersion.AppearanceHeader.Options.UseTextOptions = true;
            gridColumnSourceVersion.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumnSourceVersion.Caption = "Versión Origen";
            gridColumnSourceVersion.FieldName = "SourceVersion";
            gridColumnSourceVersion.Name = "gridColumnSourceVersion";
            gridColumnSourceVersion.OptionsColumn.AllowEdit = false;
            gridColumnSourceVersion.Visible = true;
            gridColumnSourceVersion.VisibleIndex = 1;
            gridColumnSourceVersion.Width = 90;
            // 
            // simpleButtonContinue
            // 
            simpleButtonContinue.Location = new Point(461, 183);
            simpleButtonContinue.Name = "simpleButtonContinue";
            simpleButtonContinue.Size = new Size(75, 23);
            simpleButtonContinue.TabIndex = 5;
            simpleButtonContinue.Text = "Continuar";
            simpleButtonContinue.Click += SimpleButtonContinueClick;
            // 
            // gridColumnStatus
            // 
            gridColumnStatus.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumnStatus.AppearanceHeader.Options.UseTextOptions = true;
            gridColumnStatus.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumnStatus.Caption = "Estado";
            gridColumnStatus.ColumnEdit = repositoryItemImageComboBoxStatus;
            gridColumnStatus.FieldName = "IconIndex";
            gridColumnStatus.Name = "gridColumnStatus";
            gridColumnStatus.OptionsColumn.AllowEdit = false;
            gridColumnStatus.Visible = true;
            gridColumnStatus.VisibleIndex = 0;
            gridColumnStatus.Width = 150;
            // 
            // repositoryItemImageComboBoxStatus
            // 
            repositoryItemImageComboBoxStatus.AutoHeight = false;
            repositoryItemImageComboBoxStatus.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            repositoryItemImageComboBoxStatus.LargeImages = imageListIcons;
            repositoryItemImageComboBoxStatus.Name = "repositoryItemImageComboBoxStatus";
            // 
            // gridViewLog
            // 
            gridViewLog.Columns.AddRange(new[] { gridColumnStatus, gridColumnSourceVersion, gridColumnTargetVersion, gridColumnDetails });
            gridViewLog.GridControl = gridControlLog;
            gridViewLog.Name = "gridViewLog";
            gridViewLog.OptionsCustomization.AllowColumnMoving = false;
            gridViewLog.OptionsCustomization.AllowFilter = false;
            gridViewLog.OptionsCustomization.AllowGroup = false;
            gridViewLog.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewLog.OptionsCustomization.AllowSort = false;
            gridViewLog.OptionsNavigation.AutoFocusNewRow = true;
            gridViewLog.OptionsView.ShowDetailButtons = false;
            gridViewLog.OptionsView.ShowGroupExpandCollapseButtons = false;
            gridViewLog.OptionsView.ShowGroupPanel = false;
            gridViewLog.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gridViewLog.OptionsView.ShowIndicator = false;
            gridViewLog.OptionsView.ShowPreviewRowLines = DefaultBoolean.False;
            gridViewLog.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gridViewLog.VertScrollVisibility = ScrollVisibility.Always;
            // 
            // gridControlLog
            // 
            gridControlLog.Dock = DockStyle.Top;
            gridControlLog.Location = new Point(0, 0);
            gridControlLog.MainView = gridViewLog;
            gridControlLog.Name = "gridControlLog";
            gridControlLog.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemImageComboBoxStatus, repositoryItemMemoExEditDetails });
            gridControlLog.Size = new Size(548, 177);
            gridControlLog.TabIndex = 4;
            gridControlLog.ViewCollection.AddRange(new BaseView[] { gridViewLog });
            // 
            // SqlStructureUpdater
            // 
            AcceptButton = simpleButtonContinue;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(548, 214);
            Controls.Add(simpleButtonContinue);
            Controls.Add(gridControlLog);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "SqlStructureUpdater";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SqlStructureUpdater";
            ((ISupportInitialize)repositoryItemMemoExEditDetails).EndInit();
            ((ISupportInitialize)repositoryItemImageComboBoxStatus).EndInit();
            ((ISupportInitialize)gridViewLog).EndInit();
            ((ISupportInitialize)gridControlLog).EndInit();
            ResumeLayout(false);
        }
    }
}
