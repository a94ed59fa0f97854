/*
 * A modal DevExpress grid picker. A caller adds columns, sets multi-select, a data source and an
 * optional filter, shows the form, and reads the focused or selected rows after it closes. The
 * title template "Seleccionar {0}" is filled with the filter text when the data source is set. In
 * multi-select mode, selecting a row that exposes a Children list also selects those children
 * wherever the grid can find them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Opus.Control.Dialog
{
    public class GridSelectorDialog : Form
    {
        /// <summary>
        /// This is the text inserted into the title. SetFilter writes it and SetDataSource reads
        /// it, so a filter set after the data source does not reach the title.
        /// </summary>
        private string filterInfo;
        private string filterFieldName;

        private IContainer components;
        private GridControl gridControl;
        private GridView gridView;
        private SimpleButton simpleButtonAceptar;
        private SimpleButton simpleButtonCancelar;
        private CheckButton checkButtonFiltro;
        private SimpleButton simpleButtonLimpiar;

        public GridSelectorDialog()
        {
            InitializeComponent();
            gridView.SelectionChanged += GridViewSelectionChanged;
            simpleButtonLimpiar.Click += (sender, args) => Clear();

            // Cancelar also closes through its designer DialogResult and CancelButton. Aceptar
            // closes with OK through its designer DialogResult and AcceptButton.
            simpleButtonCancelar.Click += (sender, args) => DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Each call formats the title and appends the column hint again. After the first call the
        /// title no longer contains {0}, so later filter text is not inserted.
        /// </summary>
        internal void SetDataSource(object dataSource)
        {
            gridControl.UseEmbeddedNavigator = true;
            gridControl.DataSource = dataSource;
            gridView.ClearGrouping();
            Text = string.Format(Text, filterInfo);
            Text += @" (Presiona Alt + \ para mostrar las columnas disponibles)";
        }

        /// <summary>
        /// A non-empty format, such as "n2" or "c2", gives the column a numeric display with that
        /// format string. The width is assigned as given, including the default -1.
        /// </summary>
        internal void InicializaColumnas(string fieldName, string caption, string format ="", int width = -1, bool visible = true)
        {
            GridColumn column = new GridColumn();
            column.FieldName = fieldName;
            column.Name = fieldName;
            column.Caption = caption;
            column.Width = width;
            column.Visible = visible;
            if (!String.IsNullOrEmpty(format))
            {
                column.DisplayFormat.FormatString = format;
                column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            }
            gridView.Columns.Add(column);
        }

        /// <summary>
        /// In single-select mode, Id is read from the focused row through dynamic dispatch, so
        /// idFieldName is not used and the row type must expose Id. In multi-select mode, each
        /// selected row's idFieldName cell is cast to int, skipping rows for which GetRow returns
        /// null.
        /// </summary>
        internal List<int> GetIdsSeleccionados(string idFieldName)
        {
            List<int> ids = new List<int>();
            if (!gridView.OptionsSelection.MultiSelect)
            {                
                ids.Add(GetItemSeleccionado<dynamic>().Id);
            }
            else
            {
                gridView.GetSelectedRows().ToList().ForEach(rowHandle =>
                {
                    var item = gridView.GetRow(rowHandle);
                    if (item != null)
                        ids.Add((int)gridView.GetRowCellValue(rowHandle, idFieldName));
                });
            }
            return ids;
        }

        /// <summary>
        /// Single-select returns a one-item list holding the focused row, which is null when
        /// nothing is focused. Multi-select lists the objects of the selected rows, skipping null
        /// ones.
        /// </summary>
        internal IList<T> GetSeleccionados<T>()
        {
            List<T> lista = new List<T>();
            if (!gridView.OptionsSelection.MultiSelect)
            {
                lista.Add(GetItemSeleccionado<T>());
            }            
            else
            {
                for (int i = 0; i < gridView.SelectedRowsCount; i++)
                {
                    var item = gridView.GetRow(gridView.GetSelectedRows()[i]);
                    if(item!=null)
                      lista.Add((T) item);
                }
            }
            return lista;
        }

        internal T GetItemSeleccionado<T>()
        {
            return (T) gridView.GetFocusedRow();
        }

        private T GetItemSeleccionado<T>(int rowHandle)
        {
            return (T) gridView.GetRow(rowHandle);
        }

        internal void SetMultiselect(bool multiselect)
        {
            gridView.OptionsSelection.MultiSelect = multiselect;
            gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
        }

        internal void SetWidt(int width)
        {
            this.Width = width;
        }


        /// <summary>
        /// Ignored outside multi-select. Any action other than Add is passed on as Remove, which
        /// SeleccionaHijos does nothing with.
        /// </summary>
        private void GridViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!gridView.OptionsSelection.MultiSelect)
                return;
            // we need to know the action performed.
            System.ComponentModel.CollectionChangeAction action;
            action = e.Action == CollectionChangeAction.Add ? CollectionChangeAction.Add : CollectionChangeAction.Remove;
            SeleccionaHijos(e.ControllerRow, action);
        }

        /// <summary>
        /// Children is found by reflection, so any row type with an IList property of that name
        /// works; rows without it, or with a null list, are left alone. Each child is looked up by
        /// value in the first grid column and selected only when found at a handle above 0.
        /// </summary>
        private void SeleccionaHijos(int rowHandle, System.ComponentModel.CollectionChangeAction action)
        {
            var row = gridView.GetRow(rowHandle);
            if (row == null) return;
            var prop = row.GetType().GetProperty("Children");
            var hijos = prop != null ? (IList) prop.GetValue(row, null) : null;

            if (hijos == null) return;
            // if I'm marking as selected..
            if ((action == CollectionChangeAction.Add))
            {
                // if the parent has children..
                if (hijos.Count > 0)
                {
                    // ..select all of the items.
                    foreach (var item in hijos)
                    {
                        var index = gridView.LocateByValue(0, gridView.Columns[0], item);
                        if (index > 0)
                            gridView.SelectRow(index);
                    }
                }
            }
        }

        /// <summary>
        /// Colors the whole row white on red when the named column's value meets the condition
        /// against valueCondition.
        /// </summary>
        internal void BasicConditionFormat(string fieldName, object valueCondition, FormatConditionEnum formatConditionEnum)

        {
            var gridFormatRule = new GridFormatRule();
            FormatConditionRuleValue fcrv = new FormatConditionRuleValue();
            fcrv.Appearance.ForeColor = Color.White;
            fcrv.Appearance.BackColor = Color.Red;
            fcrv.Appearance.Options.UseForeColor = true;
            fcrv.Appearance.Options.UseBackColor = true;
            fcrv.Condition = formatConditionEnum;
            fcrv.Value1 = valueCondition;
            gridFormatRule.Column = gridView.Columns[fieldName];
            gridFormatRule.Rule = fcrv;
            gridFormatRule.ApplyToRow = true;
            gridView.FormatRules.Add(gridFormatRule);
        }
  

        /// <summary>
        /// True for any color except pure white, since only 255, 255 and 255 sum to 765.
        /// </summary>
        private static bool IsColored(Color color)
        {
            return color.R + color.G + color.B != 255*3;
        }

        internal void SelectAll()
        {
            gridView.SelectAll();
        }

        internal void SetFilter(string fieldName, string filtro)
        {
            // The filter is set only for a non-empty value; an empty value leaves no filter.
            gridView.ActiveFilterString = !String.IsNullOrEmpty(filtro) ? string.Format("{0}=='{1}'", fieldName, filtro ) : null;
            // The same value feeds the title text and the check button caption. The check button
            // then toggles the filter through ActiveFilterEnabled.
            filterInfo = !String.IsNullOrEmpty(filtro) ? string.Format("({0}='{1}')", fieldName, filtro) : "";
            checkButtonFiltro.Text = !String.IsNullOrEmpty(filtro) ? string.Format("Ocultar sin: {0}", filtro) : "";
            filterFieldName = fieldName;
        }

        private void CheckButtonFiltroCheckedChanged(object sender, EventArgs e)
        {            
            gridView.ActiveFilterEnabled = checkButtonFiltro.Checked;
        }

        /// <summary>
        /// Unchecking the button raises CheckedChanged, which disables the active filter before its
        /// string is removed.
        /// </summary>
        internal void Clear()
        {
            gridView.ClearColumnsFilter();
            checkButtonFiltro.Checked = false;
            gridView.ActiveFilterString = null;
        }

        /// <summary>
        /// Also sets the focus rectangle to whole-row style, whatever permite is.
        /// </summary>
        internal void PermiteLimpiar(bool permite)
        {
            this.simpleButtonLimpiar.Visible = permite;
            this.gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid is read-only and anchored on all sides, the three buttons sit
        /// at the bottom right, and the filter toggle sits at the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl = new GridControl();
            this.gridView = new GridView();
            this.simpleButtonAceptar = new SimpleButton();
            this.simpleButtonCancelar = new SimpleButton();
            this.checkButtonFiltro = new CheckButton();
            this.simpleButtonLimpiar = new SimpleButton();
            ((ISupportInitialize)(this.gridControl)).BeginInit();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                                                        | AnchorStyles.Left)
                                                       | AnchorStyles.Right)));
            this.gridControl.Location = new Point(12, 41);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new Size(560, 370);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            // 
            // checkButtonFiltro
            // 
            this.checkButtonFiltro.Location = new Point(12, 12);
            this.checkButtonFiltro.Name = "checkButtonFiltro";
            this.checkButtonFiltro.Size = new Size(250, 23);
            this.checkButtonFiltro.TabIndex = 0;
            this.checkButtonFiltro.CheckedChanged += new EventHandler(this.CheckButtonFiltroCheckedChanged);
            // 
            // simpleButtonLimpiar
            // 
            this.simpleButtonLimpiar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButtonLimpiar.Location = new Point(335, 417);
            this.simpleButtonLimpiar.Name = "simpleButtonLimpiar";
            this.simpleButtonLimpiar.Size = new Size(75, 23);
            this.simpleButtonLimpiar.TabIndex = 2;
            this.simpleButtonLimpiar.Text = "Limpiar";
            // 
            // simpleButtonAceptar
            // 
            this.simpleButtonAceptar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButtonAceptar.DialogResult = DialogResult.OK;
            this.simpleButtonAceptar.Location = new Point(416, 417);
            this.simpleButtonAceptar.Name = "simpleButtonAceptar";
            this.simpleButtonAceptar.Size = new Size(75, 23);
            this.simpleButtonAceptar.TabIndex = 3;
            this.simpleButtonAceptar.Text = "Aceptar";
            // 
            // simpleButtonCancelar
            // 
            this.simpleButtonCancelar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButtonCancelar.DialogResult = DialogResult.Cancel;
            this.simpleButtonCancelar.Location = new Point(497, 417);
            this.simpleButtonCancelar.Name = "simpleButtonCancelar";
            this.simpleButtonCancelar.Size = new Size(75, 23);
            this.simpleButtonCancelar.TabIndex = 4;
            this.simpleButtonCancelar.Text = "Cancelar";
            // 
            // GridSelectorDialog
            // 
            this.AcceptButton = this.simpleButtonAceptar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancelar;
            this.ClientSize = new Size(584, 452);
            this.Controls.Add(this.simpleButtonLimpiar);
            this.Controls.Add(this.checkButtonFiltro);
            this.Controls.Add(this.simpleButtonCancelar);
            this.Controls.Add(this.simpleButtonAceptar);
            this.Controls.Add(this.gridControl);
            this.Name = "GridSelectorDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Seleccionar {0}";
            ((ISupportInitialize)(this.gridControl)).EndInit();
            ((ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
