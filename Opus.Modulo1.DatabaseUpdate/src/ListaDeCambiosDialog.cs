/*
 * Builds a fixed-size, read-only dialog with explanatory labels, a two-column grid and one OK
 * button. The caller passes a name-to-formula dictionary, and the constructor lays out the
 * controls before binding a copy of its entries to the grid. The button is also the form's accept
 * button, so Enter closes the dialog with DialogResult.OK.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Shows a read-only list of formulas that use the exchange rate. Each dictionary entry is one
    /// row: Key under "Nombre" and Value under "Fórmula".
    /// </summary>
    public class ListaDeCambiosDialog : XtraForm
    {
        private IContainer components;
        private LabelControl labelControl1;
        private SimpleButton simpleButton1;
        private GridControl gridControl1;
        private GridView gridView1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListaDeCambiosDialog(Dictionary<string, string> cambios)
        {
            // The grid has to exist before the data is bound to it.
            InitializeComponent();
            // A null dictionary makes the List constructor in BindCambios throw
            // ArgumentNullException, so the dialog is never created.
            BindCambios(cambios);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindCambios(Dictionary<string, string> cambios)
        {
            // The column FieldNames "Key" and "Value" match KeyValuePair properties, so each entry
            // binds without any mapping. An empty dictionary shows an empty grid.
            gridControl1.DataSource = new List<KeyValuePair<string, string>>(cambios);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // When disposing is true, the call comes from Dispose() rather than a finalizer, so
            // owned components can be released; base.Dispose then releases the child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the setup so the grid and form
        /// apply all property changes together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.simpleButton1 = new SimpleButton();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.gridColumn1 = new GridColumn();
            this.gridColumn2 = new GridColumn();
            this.labelControl2 = new LabelControl();
            this.labelControl3 = new LabelControl();
            ((ISupportInitialize)this.gridControl1).BeginInit();
            ((ISupportInitialize)this.gridView1).BeginInit();
            base.SuspendLayout();
            this.labelControl1.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl1.Location = new Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(379, 29);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "En esta nueva versión de OPUS cambió la forma en la que se define el tipo de cambio de la moneda extranjera.";
            this.simpleButton1.DialogResult = DialogResult.OK;
            this.simpleButton1.Location = new Point(316, 268);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(75, 23);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Text = "Aceptar";
            this.gridControl1.Location = new Point(1, 107);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new Size(400, 155);
            this.gridControl1.TabIndex = 3;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridView1.ActiveFilterEnabled = false;
            this.gridView1.Columns.AddRange(new GridColumn[] { this.gridColumn1, this.gridColumn2 });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowColumnResizing = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowRowSizing = true;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridColumn1.Caption = "Nombre";
            this.gridColumn1.FieldName = "Key";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn2.Caption = "Fórmula";
            this.gridColumn2.FieldName = "Value";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.labelControl2.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.labelControl2.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl2.Location = new Point(12, 47);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(379, 35);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "Durante el proceso de actualización se detectó que el tipo de cambio se utiliza en las siguientes fórmulas para el cálculo del pie de precios unitarios";
            this.labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl3.Location = new Point(12, 88);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(379, 13);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "Le sugerimos haga los ajustes para que no se afecten sus cálculos";
            base.AcceptButton = this.simpleButton1;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(403, 296);
            base.Controls.Add(this.labelControl3);
            base.Controls.Add(this.labelControl2);
            base.Controls.Add(this.gridControl1);
            base.Controls.Add(this.simpleButton1);
            base.Controls.Add(this.labelControl1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "ListaDeCambiosDialog";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Reporte de actualización de obra";
            ((ISupportInitialize)this.gridControl1).EndInit();
            ((ISupportInitialize)this.gridView1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
