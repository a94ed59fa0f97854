namespace Opus.Control.Aplicacion.Services.Users
{
    partial class CuentaEdoSelectorDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnCuenta = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnDepartamento = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnResponsable = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnUsuario = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.simpleButtonSeleccionar = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList
            // 
            this.treeList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.treeList.Appearance.EvenRow.BackColor = System.Drawing.Color.AliceBlue;
            this.treeList.Appearance.EvenRow.Options.UseBackColor = true;
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnCuenta,
            this.treeListColumnDepartamento,
            this.treeListColumnResponsable,
            this.treeListColumnUsuario});
            this.treeList.Location = new System.Drawing.Point(2, 3);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.SmartMouseHover = false;
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsView.AutoWidth = false;
            this.treeList.OptionsView.EnableAppearanceEvenRow = true;
            this.treeList.ParentFieldName = "DependenId";
            this.treeList.OptionsBehavior.ReadOnly = true;
            this.treeList.OptionsLayout.StoreAllOptions = true;
            this.treeList.OptionsView.ShowIndicator = false;            
            this.treeList.OptionsBehavior.MoveOnEdit = false;
            this.treeList.KeyFieldName = "Id";
            this.treeList.Size = new System.Drawing.Size(528, 373);
            this.treeList.TabIndex = 6;
            // 
            // treeListColumnCuenta
            // 
            this.treeListColumnCuenta.Caption = "Cuenta";
            this.treeListColumnCuenta.FieldName = "NivelesEstructura";
            this.treeListColumnCuenta.Name = "treeListColumnCuenta";
            this.treeListColumnCuenta.Visible = true;
            this.treeListColumnCuenta.VisibleIndex = 0;
            this.treeListColumnCuenta.Width = 100;
            // 
            // treeListColumnDepartamento
            // 
            this.treeListColumnDepartamento.Caption = "Departamento";
            this.treeListColumnDepartamento.FieldName = "Templetes.Templete";
            this.treeListColumnDepartamento.Name = "treeListColumnDepartamento";
            this.treeListColumnDepartamento.Visible = true;
            this.treeListColumnDepartamento.VisibleIndex = 1;
            this.treeListColumnDepartamento.Width = 200;
            // 
            // treeListColumnResponsable
            // 
            this.treeListColumnResponsable.Caption = "Responsable";
            this.treeListColumnResponsable.FieldName = "Nombre";
            this.treeListColumnResponsable.Name = "treeListColumnResponsable";
            this.treeListColumnResponsable.Visible = true;
            this.treeListColumnResponsable.VisibleIndex = 2;
            this.treeListColumnResponsable.Width = 195;
            // 
            // treeListColumnUsuario
            // 
            this.treeListColumnUsuario.Caption = "Usuario";
            this.treeListColumnUsuario.FieldName = "Logon";
            this.treeListColumnUsuario.Name = "treeListColumnUsuario";
            this.treeListColumnUsuario.Visible = true;
            this.treeListColumnUsuario.VisibleIndex = 3;
            this.treeListColumnUsuario.Width = 100;
            // 
            // simpleButtonSeleccionar
            // 
            this.simpleButtonSeleccionar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonSeleccionar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonSeleccionar.Location = new System.Drawing.Point(394, 382);
            this.simpleButtonSeleccionar.Name = "simpleButtonSeleccionar";
            this.simpleButtonSeleccionar.Size = new System.Drawing.Size(136, 28);
            this.simpleButtonSeleccionar.TabIndex = 7;
            // 
            // simpleButtonCancelar
            // 
            this.simpleButtonCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancelar.Location = new System.Drawing.Point(130, 382);
            this.simpleButtonCancelar.Name = "simpleButtonCancelar";
            this.simpleButtonCancelar.Size = new System.Drawing.Size(136, 28);
            this.simpleButtonCancelar.TabIndex = 8;
            // 
            // CuentaEdoSelectorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.CancelButton = this.simpleButtonCancelar;
            this.ClientSize = new System.Drawing.Size(664, 420);
            this.Controls.Add(this.simpleButtonCancelar);
            this.Controls.Add(this.simpleButtonSeleccionar);
            this.Controls.Add(this.treeList);
            this.Name = "CuentaEdoSelectorDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CuentaEdoSelectorDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSeleccionar;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancelar;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnCuenta;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnDepartamento;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnResponsable;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnUsuario;
    }
}
