using JalreRex.Gui;

namespace JalreRex.Windows.UserInterfaceControls.Expressions
{
    partial class EditExpressionColumnDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonHelp = new DevExpress.XtraEditors.SimpleButton();
            this.groupFormula = new DevExpress.XtraEditors.GroupControl();
            this.buttonFormula = new DevExpress.XtraEditors.ButtonEdit();
            this.groupColumn = new DevExpress.XtraEditors.GroupControl();
            this.editColumnSmartPart = new JalreRex.Gui.UDFServices.EditColumnSmartPart();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemColumnGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemFormula = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAyuda = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCancelar = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAceptar = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.jalreRexErrorProvider = new JalreRexErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupFormula)).BeginInit();
            this.groupFormula.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonFormula.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupColumn)).BeginInit();
            this.groupColumn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemColumnGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemFormula)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAyuda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancelar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAceptar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jalreRexErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.labelControl1);
            this.layoutControl1.Controls.Add(this.buttonOk);
            this.layoutControl1.Controls.Add(this.buttonCancel);
            this.layoutControl1.Controls.Add(this.buttonHelp);
            this.layoutControl1.Controls.Add(this.groupFormula);
            this.layoutControl1.Controls.Add(this.groupColumn);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(313, 285);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 250);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(104, 23);
            this.labelControl1.StyleController = this.layoutControl1;
            this.labelControl1.TabIndex = 10;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(120, 250);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.StyleController = this.layoutControl1;
            this.buttonOk.TabIndex = 9;
            this.buttonOk.Text = "&Aceptar";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(199, 250);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.StyleController = this.layoutControl1;
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "&Cancelar";
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = JalreRex.Windows.Properties.Resources.ayuda16;
            this.buttonHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonHelp.Location = new System.Drawing.Point(278, 250);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(23, 23);
            this.buttonHelp.StyleController = this.layoutControl1;
            this.buttonHelp.TabIndex = 7;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // groupFormula
            // 
            this.groupFormula.Controls.Add(this.buttonFormula);
            this.groupFormula.Location = new System.Drawing.Point(12, 194);
            this.groupFormula.Name = "groupFormula";
            this.groupFormula.Size = new System.Drawing.Size(289, 52);
            this.groupFormula.TabIndex = 6;
            this.groupFormula.Text = "Fórmula";
            // 
            // buttonFormula
            // 
            this.buttonFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonFormula.Location = new System.Drawing.Point(2, 22);
            this.buttonFormula.Name = "buttonFormula";
            this.buttonFormula.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonFormula.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.buttonFormula.Size = new System.Drawing.Size(285, 20);
            this.buttonFormula.TabIndex = 0;
            this.buttonFormula.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonFormula_ButtonClick);
            // 
            // groupColumn
            // 
            this.groupColumn.Controls.Add(this.editColumnSmartPart);
            this.groupColumn.Location = new System.Drawing.Point(12, 12);
            this.groupColumn.Name = "groupColumn";
            this.groupColumn.Size = new System.Drawing.Size(289, 178);
            this.groupColumn.TabIndex = 5;
            this.groupColumn.Text = "Columna";
            // 
            // editColumnSmartPart
            // 
            this.editColumnSmartPart.Controller = null;
            this.editColumnSmartPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editColumnSmartPart.Location = new System.Drawing.Point(2, 22);
            this.editColumnSmartPart.Name = "editColumnSmartPart";
            this.editColumnSmartPart.ReturnType = null;
            this.editColumnSmartPart.Size = new System.Drawing.Size(285, 154);
            this.editColumnSmartPart.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemColumnGroup,
            this.itemFormula,
            this.layoutControlItemAyuda,
            this.layoutControlItemCancelar,
            this.layoutControlItemAceptar,
            this.layoutControlItem5});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(313, 285);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // itemColumnGroup
            // 
            this.itemColumnGroup.Control = this.groupColumn;
            this.itemColumnGroup.CustomizationFormText = "Columna";
            this.itemColumnGroup.Location = new System.Drawing.Point(0, 0);
            this.itemColumnGroup.Name = "itemColumnGroup";
            this.itemColumnGroup.Size = new System.Drawing.Size(293, 182);
            this.itemColumnGroup.Text = "Columna";
            this.itemColumnGroup.TextSize = new System.Drawing.Size(0, 0);
            this.itemColumnGroup.TextToControlDistance = 0;
            this.itemColumnGroup.TextVisible = false;
            // 
            // itemFormula
            // 
            this.itemFormula.Control = this.groupFormula;
            this.itemFormula.CustomizationFormText = "itemFormula";
            this.itemFormula.Location = new System.Drawing.Point(0, 182);
            this.itemFormula.Name = "itemFormula";
            this.itemFormula.Size = new System.Drawing.Size(293, 56);
            this.itemFormula.Text = "itemFormula";
            this.itemFormula.TextSize = new System.Drawing.Size(0, 0);
            this.itemFormula.TextToControlDistance = 0;
            this.itemFormula.TextVisible = false;
            // 
            // layoutControlItemAyuda
            // 
            this.layoutControlItemAyuda.Control = this.buttonHelp;
            this.layoutControlItemAyuda.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemAyuda.Location = new System.Drawing.Point(266, 238);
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
            // layoutControlItemCancelar
            // 
            this.layoutControlItemCancelar.Control = this.buttonCancel;
            this.layoutControlItemCancelar.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItemCancelar.Location = new System.Drawing.Point(187, 238);
            this.layoutControlItemCancelar.MaxSize = new System.Drawing.Size(79, 27);
            this.layoutControlItemCancelar.MinSize = new System.Drawing.Size(79, 27);
            this.layoutControlItemCancelar.Name = "layoutControlItemCancelar";
            this.layoutControlItemCancelar.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItemCancelar.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemCancelar.Text = "layoutControlItemCancelar";
            this.layoutControlItemCancelar.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCancelar.TextToControlDistance = 0;
            this.layoutControlItemCancelar.TextVisible = false;
            // 
            // layoutControlItemAceptar
            // 
            this.layoutControlItemAceptar.Control = this.buttonOk;
            this.layoutControlItemAceptar.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItemAceptar.Location = new System.Drawing.Point(108, 238);
            this.layoutControlItemAceptar.MaxSize = new System.Drawing.Size(79, 27);
            this.layoutControlItemAceptar.MinSize = new System.Drawing.Size(79, 27);
            this.layoutControlItemAceptar.Name = "layoutControlItemAceptar";
            this.layoutControlItemAceptar.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItemAceptar.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemAceptar.Text = "layoutControlItemAceptar";
            this.layoutControlItemAceptar.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAceptar.TextToControlDistance = 0;
            this.layoutControlItemAceptar.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.labelControl1;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 238);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(4, 17);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(108, 27);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // jalreRexErrorProvider
            // 
            this.jalreRexErrorProvider.ContainerControl = this;
            // 
            // EditExpressionColumnDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(313, 285);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditExpressionColumnDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Editar columna calculada";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.EditExpressionColumnDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupFormula)).EndInit();
            this.groupFormula.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonFormula.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupColumn)).EndInit();
            this.groupColumn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemColumnGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemFormula)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAyuda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancelar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAceptar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jalreRexErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.GroupControl groupFormula;
        private DevExpress.XtraEditors.GroupControl groupColumn;
        private JalreRex.Gui.UDFServices.EditColumnSmartPart editColumnSmartPart;
        private DevExpress.XtraLayout.LayoutControlItem itemColumnGroup;
        private DevExpress.XtraLayout.LayoutControlItem itemFormula;
        private DevExpress.XtraEditors.SimpleButton buttonHelp;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAyuda;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.ButtonEdit buttonFormula;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancelar;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAceptar;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private JalreRexErrorProvider jalreRexErrorProvider;
    }
}
