namespace JalreRex.Windows.UserInterfaceControls.ProjectExplorer {
    partial class ProjectExplorer {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn columnName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageCmbBox;
        private System.Windows.Forms.ImageList imgListSecurity;
        private System.Windows.Forms.ImageList imgListNodes;
        private System.Windows.Forms.BindingSource bsExplorer;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectExplorer));
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.columnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bsExplorer = new System.Windows.Forms.BindingSource(this.components);
            this.repositoryItemImageCmbBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imgListSecurity = new System.Windows.Forms.ImageList(this.components);
            this.imgListNodes = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsExplorer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageCmbBox)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.columnName});
            this.treeList.DataSource = this.bsExplorer;
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Name = "treeList";
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowFocusedFrame = false;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageCmbBox});
            this.treeList.SelectImageList = this.imgListNodes;
            this.treeList.Size = new System.Drawing.Size(221, 404);
            this.treeList.TabIndex = 0;
            this.treeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.TreeListCustomDrawNodeCell);
            this.treeList.DoubleClick += new System.EventHandler(this.TreeListDoubleClick);
            // 
            // columnName
            // 
            this.columnName.Caption = "Nombre";
            this.columnName.FieldName = "Text";
            this.columnName.MinWidth = 33;
            this.columnName.Name = "columnName";
            this.columnName.OptionsColumn.AllowEdit = false;
            this.columnName.OptionsColumn.AllowMove = false;
            this.columnName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.columnName.OptionsColumn.AllowSort = false;
            this.columnName.OptionsColumn.ShowInCustomizationForm = false;
            this.columnName.Visible = true;
            this.columnName.VisibleIndex = 0;
            this.columnName.Width = 162;
            // 
            // repositoryItemImageCmbBox
            // 
            this.repositoryItemImageCmbBox.AutoHeight = false;
            this.repositoryItemImageCmbBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2)});
            this.repositoryItemImageCmbBox.Name = "repositoryItemImageCmbBox";
            this.repositoryItemImageCmbBox.SmallImages = this.imgListSecurity;
            // 
            // imgListSecurity
            // 
            this.imgListSecurity.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSecurity.ImageStream")));
            this.imgListSecurity.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSecurity.Images.SetKeyName(0, "blanco.ico");
            this.imgListSecurity.Images.SetKeyName(1, "restringida16.ico");
            this.imgListSecurity.Images.SetKeyName(2, "denegada16.ico");
            // 
            // imgListNodes
            // 
            this.imgListNodes.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgListNodes.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListNodes.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ProjectExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeList);
            this.Name = "ProjectExplorer";
            this.Size = new System.Drawing.Size(221, 404);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsExplorer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageCmbBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
