/*
 * Builds a popup editor that lets the user check several rows in a grid, and keeps the editor's
 * value as a comma-separated list of first-column values. The editor and the grid view point to
 * each other through their Tag properties, which is how each event handler finds its partner.
 * Updates go both ways: checking rows rewrites EditValue, and a changed EditValue or an opened
 * popup re-checks the matching rows. Each direction unhooks the opposite handler while it writes,
 * so neither update sets off the other in an endless loop.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Opus.Control.AdministradorReportes.Servicios
{
    public class GetControlParameterService
    {
        /// <summary>
        /// The source can be any grid data source. The column whose FieldName is listed first in
        /// columns supplies the values that are joined into EditValue.
        /// </summary>
        public DevExpress.XtraEditors.PopupContainerEdit GetMultiselectLookUpEdit(DevExpress.XtraReports.Parameters.Parameter parameter, Object source, GridColumn[] columns)
        {
            GridControl gridControl = new GridControl()
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                DataSource = source
            };
            GridView gridView = new GridView();
            gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            gridView.GridControl = gridControl;
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowAutoFilterRow = true;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            // Selection is read only through Columns[0], so the column order passed in decides
            // which field makes up the value.
            gridView.Columns.AddRange(columns);
            gridView.SelectionChanged += GridView_SelectionChanged;
            gridControl.MainView = gridView;
            DevExpress.XtraEditors.PopupContainerControl popupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            popupContainerControl.Name = "popupContainerControl1";
            popupContainerControl.Controls.Add(gridControl);

            DevExpress.XtraEditors.PopupContainerEdit editor = new PopupContainerEdit();
            editor.Properties.ShowPopupCloseButton = false;
            editor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            editor.Properties.PopupFormSize = new System.Drawing.Size(400, 200);
            editor.Properties.PopupControl = popupContainerControl;
            editor.Size = new System.Drawing.Size(297, 20);
            editor.EditValueChanged += GridLookUpEdit_EditValueChanged;
            editor.Properties.Popup += Properties_Popup;
            // These cross-links are the only way the event handlers reach the other control.
            editor.Tag = gridView;
            gridView.Tag = editor;

            return editor;
        }

        /// <summary>
        /// Opening the popup re-checks the rows from the current EditValue, so the check boxes
        /// match a value set before the popup was opened.
        /// </summary>
        private void Properties_Popup(object sender, EventArgs e)
        {
            PopupContainerEdit editor = sender as PopupContainerEdit;
            GridView gridView = (GridView)editor.Tag;
            if (!editor.IsPopupOpen)
            {
                editor.ShowPopup();
            }
            SetSeleccionados(gridView, (string)editor.EditValue ?? string.Empty);
        }

        private void GridLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            PopupContainerEdit editor = (PopupContainerEdit)sender;
            GridView gridView = (GridView)editor.Tag;
            // Unhooking this handler keeps the selection changes made by SetSeleccionados from
            // writing EditValue back.
            gridView.SelectionChanged -= GridView_SelectionChanged;
            if (!editor.IsPopupOpen)
            {
                editor.ShowPopup();
            }

            // A null EditValue selects nothing, like an empty one.
            SetSeleccionados(gridView, (string)editor.EditValue ?? string.Empty);

            gridView.SelectionChanged += GridView_SelectionChanged;
        }

        private void GridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            GridView gridView = (GridView)sender;
            PopupContainerEdit editor = (PopupContainerEdit)gridView.Tag;
            editor.EditValueChanged -= GridLookUpEdit_EditValueChanged;
            var vs = GetSeleccionados(gridView);
            // For example, with rows "A" and "C" checked the value becomes "A,C", and with none
            // checked it becomes an empty string.
            editor.EditValue = vs.Any() ? string.Join(",", vs) : string.Empty;
            // The handler is re-attached after the write, so later edits to the value still reach
            // the grid.
            editor.EditValueChanged += GridLookUpEdit_EditValueChanged;
        }

        private List<string> GetSeleccionados(GridView gridView)
        {
            List<string> seleccionados = new List<string>();
            foreach (int rowHandle in gridView.GetSelectedRows())
            {
                string value = gridView.GetRowCellValue(rowHandle, gridView.Columns[0].FieldName).ToString();
                seleccionados.Add(value);
            }
            return seleccionados;
        }

        /// <summary>
        /// Only whole values match: "A,C" checks the rows whose first-column value is "A" or "C"
        /// and leaves "AB" unchecked. An empty string checks only rows whose value is empty.
        /// </summary>
        private void SetSeleccionados(GridView gridView, string value)
        {
            // Wrapping the changes in BeginSelection and EndSelection applies the clear and every
            // re-check as one batch.
            gridView.BeginSelection();
            gridView.ClearSelection();

            var vs = value.Split(',');
            // The loop covers only the rows counted by RowCount, so rows hidden by the auto-filter
            // row stay unchecked.
            for (var i = 0; i < gridView.RowCount; i++)
            {
                if (vs.Contains(gridView.GetRowCellValue(i, gridView.Columns[0].FieldName).ToString()))
                {
                    gridView.SelectRow(i);
                }

            }
            gridView.EndSelection();
        }
    }
}
