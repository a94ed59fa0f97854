/*
 * Shows the calculated columns of a report as a list of CustomPropertyInfo items labelled by
 * Caption, and hands each user action to an ExpressionColumnController assigned from outside. The
 * add button opens the expression editor with the shared Adapter. Delete asks for confirmation and
 * removes a column by PropertyName. A double-click loads the column's ADU settings from the
 * controller, puts the field name on them and sends them back. Each action records in
 * PropertiesChanged whether it changed anything, and the caller can read this after the dialog
 * ends.
 */
using System;
using JalreRex.Windows.OPUSHelp;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalreRex.Commons.Services.Expressions;
using JalreRex.Commons.Services.Adu.Interfaces;
using ParserAdapter = JalreRex.Commons.Services.Expressions.ParserAdapter;
using JalreRex.Commons.Data;
using DevExpress.XtraGrid.Columns;
using Jalrerex.Container;

namespace JalreRex.Windows.UserInterfaceControls.Expressions
{
	public class ExpressionColumnDialog:XtraForm, IViewExpressionColumn
	{
		/// <summary>
		/// Passed unchanged to the controller when the add button opens the expression editor; the
		/// form itself reads nothing from it.
		/// </summary>
		private ParserAdapter mAdapter;
		public ParserAdapter Adapter
		{
			get { return mAdapter; }
			set { mAdapter = value; }
		}


        /// <summary>
        /// The add, delete and double-click handlers all call into this controller without a null
        /// check, so it must be assigned before the form is shown.
        /// </summary>
        private ExpressionColumnController mController;
        public ExpressionColumnController Controller
        {
            get { return mController; }
            set { mController = value; }
        }

        /// <summary>
        /// Within this form only SetAduProperties assigns it, during a double-click, just before
        /// the field name is written and the object is sent through UpdateAdu.
        /// </summary>
        private IAduInfo mAduInfo;
        public IAduInfo AduInfo
        {
            get { return mAduInfo; }
            set { mAduInfo = value; }
        }

        /// <summary>
        /// Holds whether the add, delete or double-click actions changed anything. A delete or
        /// double-click that changes nothing keeps the value left by the one before.
        /// </summary>
        private bool mPropertiesChanged;
        /// <summary>
        /// The setter is public, so a caller can reset the flag to false before showing the dialog
        /// again.
        /// </summary>
        public bool PropertiesChanged
        {
            get { return mPropertiesChanged; }
            set { mPropertiesChanged = value; }
        }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraEditors.ListBoxControl listBoxColumns;
		private DevExpress.XtraEditors.SimpleButton simpleButtonCerrar;
		private DevExpress.XtraEditors.SimpleButton buttonHelp;		
		private DevExpress.XtraEditors.SimpleButton buttonDelete;
		private DevExpress.XtraEditors.SimpleButton buttonAdd;
		private DevExpress.XtraEditors.LabelControl labelSpace;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraEditors.GroupControl groupControl;
		private DevExpress.XtraLayout.LayoutControlItem itemColumns;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCerrar;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAgregar;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemQuitar;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAyuda;



		public ExpressionColumnDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			
		}


        /// <summary>
        /// Metodo que asigna el ListBox el origen de datos para mostrar el nombre de las columnas calculadas
        /// </summary>
        /// <param name="columns">Array de informacion de las columnas calculadas</param>
        public void LoadColumns(CustomPropertyInfo[] columns)
		{
			// Drops the previous binding before rebinding, so the list shows only the new array's
			// Caption values.
			ClearColumns();
			// DisplayMember is set after DataSource, so each row shows its Caption while the item
			// itself stays the CustomPropertyInfo that delete and double-click read back.
			listBoxColumns.BeginUpdate();
			listBoxColumns.DataSource = columns;
			listBoxColumns.DisplayMember = "Caption";
			listBoxColumns.EndUpdate();
		}

		/// <summary>
        /// Metodo que quita los elementos del control ListBox
		/// </summary>
		private void ClearColumns()
		{
			// BeginUpdate and EndUpdate bracket the unbind and clear, so the list repaints once
			// rather than after each step.
			listBoxColumns.BeginUpdate();
			// Unbinds first so that Items.Clear works on the plain item list rather than on the
			// bound array.
			listBoxColumns.DataSource = null;
			listBoxColumns.Items.Clear();
			listBoxColumns.EndUpdate();
		}

        /// <summary>
        /// The controller's result is assigned outright, so a false from the editor replaces a true
        /// left by an earlier delete or double-click.
        /// </summary>
        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            // The add button opens the expression editor through the controller, and its result
            // becomes the changed flag.
            this.PropertiesChanged = this.Controller.ShowEditExpressionColumnDialog(this.Adapter);
        }

        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            // Delete stays enabled after the first selection, so this check is what stops a click
            // with nothing selected.
            if (this.listBoxColumns.SelectedItem != null)
            {
                // The list is bound to CustomPropertyInfo items, so the non-null selection is one
                // of them.
                CustomPropertyInfo customProperty = (this.listBoxColumns.SelectedItem as CustomPropertyInfo);
                // Only OK counts as confirmation; Cancel or closing the box gives false.
                bool propertiesChanged = XtraMessageBox.Show(
                    string.Format("¿Está seguro de que desea borrar la columna {0}?", customProperty.Caption),
                    System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK;

                if (propertiesChanged)
                {
                    // The column is removed by PropertyName, not by the Caption the user sees.
                    // Nothing in this handler reloads the list.
                    this.Controller.DeleteColumn(customProperty.PropertyName);
                }
                // OK gives true; Cancel keeps whatever an earlier action had set.
                this.PropertiesChanged = this.PropertiesChanged || propertiesChanged;
            }
        }

        private void listBoxColumns_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Delete starts disabled in the designer and is enabled once an item is selected.
            // Nothing here disables it again.
            if (this.listBoxColumns.SelectedItem != null)
            {
                this.buttonDelete.Enabled = true;
            }
        }

        /// <summary>
        /// Metodo que establece las caracteristicas ADU de la columna seleccionada y manda llamar la ventana para configurarlas
        /// </summary>
        private void listBoxColumns_DoubleClick(object sender, System.EventArgs e)
        {
            // The as cast yields null when nothing is selected, so a double-click on empty space
            // does nothing.
            CustomPropertyInfo _item = (this.listBoxColumns.SelectedItem as CustomPropertyInfo);
            if (_item != null)
            {
                // The controller's result decides whether anything is copied or updated. When it
                // is false, AduInfo is left untouched.
                bool aduChanged = this.Controller.LoadAduProperties(_item.PropertyName);
                if (aduChanged)
                {
                    this.PropertiesChanged = true;
                    // This must run before FieldName is set, because it replaces AduInfo with the
                    // controller's object, and the field name has to go on that object before
                    // UpdateAdu.
                    this.SetAduProperties();
                    this.AduInfo.FieldName = _item.PropertyName;
                    this.Controller.UpdateAdu(this.AduInfo);
                }
            }
        }

        private void SetAduProperties()
        {
            // Only the double-click path calls this, and only after LoadAduProperties has returned
            // true.
            AduInfo = this.Controller.AduInfo;
        }

        private void ExpressionColumnDialog_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview lets the form see Escape before the focused control does. Setting
            // DialogResult on a modal form closes it as cancelled.
            if (e.KeyChar.Equals(((char)System.Windows.Forms.Keys.Escape)))
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void simpleButtonCerrar_Click(object sender, System.EventArgs e)
        {
            // On a modal form Close also ends with DialogResult.Cancel, as Escape does. The dialog
            // result therefore cannot show whether anything changed, and PropertiesChanged carries
            // that instead.
            Close();
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            MostrarAyuda();
        }

        /// <summary>
        /// Metodo que muestra la ayuda de la ventana
        /// </summary>
        private void ExpressionColumnDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // HelpRequested is raised when the user presses F1, so F1 and the help button show the
            // same topic.
            MostrarAyuda();
        }

        /// <summary>
        /// Metodo que muestra la ayuda de la pantalla de columnas calculadas de los reportes dinamicos
        /// </summary>
        private void MostrarAyuda()
        {
            // The help service is resolved from the container on every request, so no instance is
            // kept on the form.
            HelpService servicioAyuda = IocContainer.Instance.GetContainer().Resolve<HelpService>();
            // The topic key is fixed, so every way into help for this form opens the same page.
            servicioAyuda.ShowRelatedHelpTopic("Dialogo_ColumnasCalculadas");
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					// components holds the designer-created components; it can be null when the
					// designer added none.
					components.Dispose();
				}
			}
			// The base call always runs, whatever the value of disposing, so the form's own
			// handles are released.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpressionColumnDialog));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.listBoxColumns = new DevExpress.XtraEditors.ListBoxControl();
            this.buttonHelp = new DevExpress.XtraEditors.SimpleButton();
            this.buttonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.labelSpace = new DevExpress.XtraEditors.LabelControl();
            this.buttonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAgregar = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemQuitar = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemColumns = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCerrar = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemAyuda = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAgregar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemQuitar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCerrar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAyuda)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.simpleButtonCerrar);
            this.layoutControl1.Controls.Add(this.groupControl);
            this.layoutControl1.Controls.Add(this.buttonHelp);
            this.layoutControl1.Controls.Add(this.buttonAdd);
            this.layoutControl1.Controls.Add(this.labelSpace);
            this.layoutControl1.Controls.Add(this.buttonDelete);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(292, 262);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // simpleButtonCerrar
            // 
            this.simpleButtonCerrar.Location = new System.Drawing.Point(178, 227);
            this.simpleButtonCerrar.Name = "simpleButtonCerrar";
            this.simpleButtonCerrar.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCerrar.StyleController = this.layoutControl1;
            this.simpleButtonCerrar.TabIndex = 10;
            this.simpleButtonCerrar.Text = "Cerrar";
            this.simpleButtonCerrar.Click += new System.EventHandler(this.simpleButtonCerrar_Click);
            // 
            // groupControl
            // 
            this.groupControl.Controls.Add(this.listBoxColumns);
            this.groupControl.Location = new System.Drawing.Point(12, 12);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(268, 184);
            this.groupControl.TabIndex = 9;
            this.groupControl.Text = "Columnas";
            // 
            // listBoxColumns
            // 
            this.listBoxColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxColumns.Location = new System.Drawing.Point(2, 22);
            this.listBoxColumns.Name = "listBoxColumns";
            this.listBoxColumns.Size = new System.Drawing.Size(264, 160);
            this.listBoxColumns.TabIndex = 0;
            this.listBoxColumns.DoubleClick += new System.EventHandler(this.listBoxColumns_DoubleClick);
            this.listBoxColumns.SelectedValueChanged += new System.EventHandler(this.listBoxColumns_SelectedValueChanged);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = global::JalreRex.Windows.Properties.Resources.ayuda16;
            this.buttonHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonHelp.Location = new System.Drawing.Point(257, 227);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(23, 23);
            this.buttonHelp.StyleController = this.layoutControl1;
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonAdd.Location = new System.Drawing.Point(230, 200);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(23, 23);
            this.buttonAdd.StyleController = this.layoutControl1;
            this.buttonAdd.TabIndex = 6;
            this.buttonAdd.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // labelSpace
            // 
            this.labelSpace.Location = new System.Drawing.Point(12, 200);
            this.labelSpace.Name = "labelSpace";
            this.labelSpace.Size = new System.Drawing.Size(214, 23);
            this.labelSpace.StyleController = this.layoutControl1;
            this.labelSpace.TabIndex = 5;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Enabled = false;
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonDelete.Location = new System.Drawing.Point(257, 200);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(23, 23);
            this.buttonDelete.StyleController = this.layoutControl1;
            this.buttonDelete.TabIndex = 7;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAgregar,
            this.layoutControlItem2,
            this.layoutControlItemQuitar,
            this.itemColumns,
            this.layoutControlItemCerrar,
            this.emptySpaceItem1,
            this.layoutControlItemAyuda});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(292, 262);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemAgregar
            // 
            this.layoutControlItemAgregar.Control = this.buttonAdd;
            this.layoutControlItemAgregar.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItemAgregar.Location = new System.Drawing.Point(218, 188);
            this.layoutControlItemAgregar.MaxSize = new System.Drawing.Size(27, 27);
            this.layoutControlItemAgregar.MinSize = new System.Drawing.Size(27, 27);
            this.layoutControlItemAgregar.Name = "layoutControlItemAgregar";
            this.layoutControlItemAgregar.Size = new System.Drawing.Size(27, 27);
            this.layoutControlItemAgregar.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemAgregar.Text = "layoutControlItemAgregar";
            this.layoutControlItemAgregar.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAgregar.TextToControlDistance = 0;
            this.layoutControlItemAgregar.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.labelSpace;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 188);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(4, 17);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(218, 27);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItemQuitar
            // 
            this.layoutControlItemQuitar.Control = this.buttonDelete;
            this.layoutControlItemQuitar.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItemQuitar.Location = new System.Drawing.Point(245, 188);
            this.layoutControlItemQuitar.MaxSize = new System.Drawing.Size(27, 27);
            this.layoutControlItemQuitar.MinSize = new System.Drawing.Size(27, 27);
            this.layoutControlItemQuitar.Name = "layoutControlItemQuitar";
            this.layoutControlItemQuitar.Size = new System.Drawing.Size(27, 27);
            this.layoutControlItemQuitar.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemQuitar.Text = "layoutControlItemQuitar";
            this.layoutControlItemQuitar.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemQuitar.TextToControlDistance = 0;
            this.layoutControlItemQuitar.TextVisible = false;
            // 
            // itemColumns
            // 
            this.itemColumns.Control = this.groupControl;
            this.itemColumns.CustomizationFormText = "itemColumns";
            this.itemColumns.Location = new System.Drawing.Point(0, 0);
            this.itemColumns.Name = "itemColumns";
            this.itemColumns.Size = new System.Drawing.Size(272, 188);
            this.itemColumns.Text = "itemColumns";
            this.itemColumns.TextSize = new System.Drawing.Size(0, 0);
            this.itemColumns.TextToControlDistance = 0;
            this.itemColumns.TextVisible = false;
            // 
            // layoutControlItemCerrar
            // 
            this.layoutControlItemCerrar.Control = this.simpleButtonCerrar;
            this.layoutControlItemCerrar.CustomizationFormText = "layoutControlItemCerrar";
            this.layoutControlItemCerrar.Location = new System.Drawing.Point(166, 215);
            this.layoutControlItemCerrar.MaxSize = new System.Drawing.Size(79, 27);
            this.layoutControlItemCerrar.MinSize = new System.Drawing.Size(79, 27);
            this.layoutControlItemCerrar.Name = "layoutControlItemCerrar";
            this.layoutControlItemCerrar.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItemCerrar.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemCerrar.Text = "layoutControlItemCerrar";
            this.layoutControlItemCerrar.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCerrar.TextToControlDistance = 0;
            this.layoutControlItemCerrar.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 215);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(166, 27);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemAyuda
            // 
            this.layoutControlItemAyuda.Control = this.buttonHelp;
            this.layoutControlItemAyuda.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItemAyuda.Location = new System.Drawing.Point(245, 215);
            this.layoutControlItemAyuda.MaxSize = new System.Drawing.Size(27, 27);
            this.layoutControlItemAyuda.MinSize = new System.Drawing.Size(27, 27);
            this.layoutControlItemAyuda.Name = "layoutControlItemAyuda";
            this.layoutControlItemAyuda.Size = new System.Drawing.Size(27, 27);
            this.layoutControlItemAyuda.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemAyuda.Text = "layoutControlItemAyuda";
            this.layoutControlItemAyuda.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAyuda.TextToControlDistance = 0;
            this.layoutControlItemAyuda.TextVisible = false;
            // 
            // ExpressionColumnDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 262);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExpressionColumnDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuración de columnas calculadas";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ExpressionColumnDialog_KeyPress);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExpressionColumnDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAgregar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemQuitar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCerrar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAyuda)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
