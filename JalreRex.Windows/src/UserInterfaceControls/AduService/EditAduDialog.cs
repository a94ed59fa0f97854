/*
 * Modal DevExpress dialog for editing an IAduInfo, which hands all editing work to the hosted
 * EditColumnSmartPart. The caller first calls InitializeEditSmartPart, then LoadAduInfo, and then
 * shows the dialog modally. Aceptar validates through the smart part and, on success, copies the
 * edited data into AduInfo. Cancel and Escape close the dialog without touching AduInfo. F1 and
 * the help button open a help topic through the container's HelpService.
 */
using DevExpress.XtraEditors;
using JalreRex.Windows.OPUSHelp;
using JalreRex.Windows.Properties;
using JalreRex.Gui;
using JalreRex.Gui.UDFServices;

using JalreRex.Commons.Services.Adu.Interfaces;

using System;
using System.Windows.Forms;
using Jalrerex.Container;

namespace JalreRex.Windows.UserInterfaceControls.AduService
{
    public class EditAduDialog : XtraForm, IViewEditAdu
    {        
        private EditAduController controller;
        public EditAduController Controller 
        { 
            get { return controller; } 
            set { controller = value; } 
        }

        /// <summary>
        /// Holds the dialog's result. It is replaced only when Aceptar passes validation, so after
        /// a Cancel it still holds whatever value it had before.
        /// </summary>
        private IAduInfo aduInfo;
        public IAduInfo AduInfo 
        { 
            get { return aduInfo; } 
            set { aduInfo = value; } 
        }

        public EditAduDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before LoadAduInfo, because InitializeComponent leaves the smart part's
        /// Controller null. Initialize and EnableEditors then prepare the editors for input.
        /// </summary>
        public void InitializeEditSmartPart()
        {
            editColumnSmartPart.Controller = new EditColumnController();
            editColumnSmartPart.Initialize();
            editColumnSmartPart.EnableEditors();            
        }

        /// <summary>
        /// Only fills the editors. AduInfo is not assigned here, so it reflects the edited data
        /// only after a successful Aceptar.
        /// </summary>
        internal void LoadAduInfo(IAduInfo aduInfo)
        {
            editColumnSmartPart.LoadAduInfo(aduInfo);
        }

        /// <summary>
        /// The dialog stays open unless ValidateAllData returns true (no editor has an error). Only
        /// then is AduInfo filled and DialogResult set, which closes the modal dialog.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (editColumnSmartPart.ValidateAllData())
            {
                AduInfo = editColumnSmartPart.FillAduInfo();
                DialogResult = DialogResult.OK;
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MostrarAyuda();
        }

        /// <summary>
        /// F1 and the help button both open the same help topic.
        /// </summary>
        private void EditAduDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            MostrarAyuda();

        }

        /// <summary>
        /// HelpService is resolved from the container on every request, so it must be registered
        /// there before help is asked for.
        /// </summary>
        private void MostrarAyuda()
        {
            IocContainer.Instance.GetContainer().Resolve<HelpService>().ShowRelatedHelpTopic("Dialogo_ColumnasPersonalizadasEdicion");
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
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
        /// AcceptButton sends Enter through buttonOk_Click, so Enter gets the same validation as a
        /// click. buttonCancel has a fixed DialogResult.Cancel and is also the CancelButton, so a
        /// click or Escape closes the dialog without validating.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemProperties = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutProperties = new DevExpress.XtraLayout.LayoutControl();
            this.lblSpace = new DevExpress.XtraEditors.LabelControl();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonHelp = new DevExpress.XtraEditors.SimpleButton();
            this.editColumnSmartPart = new EditColumnSmartPart();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAyuda = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCancelar = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAceptar = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.jalreRexErrorProvider = new JalreRexErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.itemProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutProperties)).BeginInit();
            this.layoutProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAyuda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancelar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAceptar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jalreRexErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // itemProperties
            // 
            this.itemProperties.CustomizationFormText = "Propiedades de la ";
            this.itemProperties.Location = new System.Drawing.Point(250, 0);
            this.itemProperties.Name = "itemProperties";
            this.itemProperties.Size = new System.Drawing.Size(284, 493);
            this.itemProperties.Text = "Propiedades";
            this.itemProperties.TextLocation = DevExpress.Utils.Locations.Right;
            this.itemProperties.TextSize = new System.Drawing.Size(59, 20);
            this.itemProperties.TextToControlDistance = 5;
            // 
            // layoutProperties
            // 
            this.layoutProperties.AllowCustomizationMenu = false;
            this.layoutProperties.Controls.Add(this.lblSpace);
            this.layoutProperties.Controls.Add(this.buttonOk);
            this.layoutProperties.Controls.Add(this.buttonCancel);
            this.layoutProperties.Controls.Add(this.buttonHelp);
            this.layoutProperties.Controls.Add(this.editColumnSmartPart);
            this.layoutProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutProperties.Location = new System.Drawing.Point(0, 0);
            this.layoutProperties.Name = "layoutProperties";
            this.layoutProperties.Root = this.layoutControlGroup1;
            this.layoutProperties.Size = new System.Drawing.Size(315, 216);
            this.layoutProperties.TabIndex = 0;
            this.layoutProperties.Text = "layoutControl1";
            // 
            // lblSpace
            // 
            this.lblSpace.Location = new System.Drawing.Point(12, 181);
            this.lblSpace.Name = "lblSpace";
            this.lblSpace.Size = new System.Drawing.Size(106, 23);
            this.lblSpace.StyleController = this.layoutProperties;
            this.lblSpace.TabIndex = 20;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(122, 181);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.StyleController = this.layoutProperties;
            this.buttonOk.TabIndex = 19;
            this.buttonOk.Text = "&Aceptar";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(201, 181);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.StyleController = this.layoutProperties;
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = "&Cancel";
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = Resources.ayuda16;
            this.buttonHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.buttonHelp.Location = new System.Drawing.Point(280, 181);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(23, 23);
            this.buttonHelp.StyleController = this.layoutProperties;
            this.buttonHelp.TabIndex = 17;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // editColumnSmartPart
            // 
            this.editColumnSmartPart.Controller = null;
            this.editColumnSmartPart.Location = new System.Drawing.Point(12, 12);
            this.editColumnSmartPart.Name = "editColumnSmartPart";
            this.editColumnSmartPart.ReturnType = null;
            this.editColumnSmartPart.Size = new System.Drawing.Size(291, 165);
            this.editColumnSmartPart.TabIndex = 16;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItemAyuda,
            this.layoutControlItemCancelar,
            this.layoutControlItemAceptar,
            this.layoutControlItem5});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 20;
            this.layoutControlGroup1.Size = new System.Drawing.Size(315, 216);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.editColumnSmartPart;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(295, 169);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemAyuda
            // 
            this.layoutControlItemAyuda.Control = this.buttonHelp;
            this.layoutControlItemAyuda.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemAyuda.Location = new System.Drawing.Point(268, 169);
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
            this.layoutControlItemCancelar.Location = new System.Drawing.Point(189, 169);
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
            this.layoutControlItemAceptar.Location = new System.Drawing.Point(110, 169);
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
            this.layoutControlItem5.Control = this.lblSpace;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 169);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(4, 17);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(110, 27);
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
            // EditAduDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(315, 216);
            this.Controls.Add(this.layoutProperties);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditAduDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Editar columna";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.EditAduDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.itemProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutProperties)).EndInit();
            this.layoutProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAyuda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancelar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAceptar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jalreRexErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControlItem itemProperties;
        private DevExpress.XtraLayout.LayoutControl layoutProperties;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private JalreRexErrorProvider jalreRexErrorProvider;
        private EditColumnSmartPart editColumnSmartPart;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonHelp;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAyuda;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancelar;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAceptar;
        private LabelControl lblSpace;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;

        #endregion
    }
}
