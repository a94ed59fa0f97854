/*
 * Combo box for units of measure that, when placed directly in a grid, turns navigation keys into
 * moves between visible columns. Its repository item supplies the unit list. Each key move closes
 * the popup and the editor, commits the row, shifts focus and reopens the editor.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using Jalrerex.Container;
using DevExpress.XtraGrid.Views.Base;

namespace JalreRex.Commons.Utils
{
    public class ComboBoxEditUnidades : ComboBoxEdit
    {
        /// <summary>
        /// Runs once per type, before the first instance, so the editor is registered under its
        /// type name before use.
        /// </summary>
        static ComboBoxEditUnidades()
        {
            RepositoryItemComboBoxEditUnidades.RegisterCustomEdit();
        }

        public ComboBoxEditUnidades()
        {
        }

        public override string EditorTypeName { get { return RepositoryItemComboBoxEditUnidades.ComboBoxEditUnidadesName; } }

        /// <summary>
        /// Casts the base repository item with as, so it is null if the assigned item is of another
        /// type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemComboBoxEditUnidades Properties { get { return base.Properties as RepositoryItemComboBoxEditUnidades; } }

        /// <summary>
        /// Overridden without calling the base, so the base class's mouse-down popup closing is
        /// skipped.
        /// </summary>
        protected override void OnMouseDownClosePopup()
        {
        }
        
        /// <summary>
          /// Tab - Next column
          /// Shift - Tab - Previous column
          /// Enter - Next column
          /// Arrow Left - Previous column
          /// Arrow Right - Next column
          /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Only acts when the direct parent is a grid whose main view is a GridView; otherwise
            // the key is left as the base handled it.
            GridControl grid = this.Parent as GridControl;
            if (grid == null) return;
            GridView view = grid.MainView as GridView;
            if (view == null) return;

            // && binds tighter than ||, so Tab counts only with no modifiers, while Enter and
            // Right arrow count with any modifiers; for example, Ctrl+Right still moves forward.
            if (e.KeyCode == Keys.Tab && e.Modifiers == 0 || e.KeyCode == Keys.Return || e.KeyCode == Keys.Right)
            {
                DoClosePopup(PopupCloseMode.ButtonClick);
                view.CloseEditor();
                view.UpdateCurrentRow();
                // Focus only moves when a next visible column exists.
                if (view.FocusedColumn.VisibleIndex + 1 < view.VisibleColumns.Count)
                    view.FocusedColumn = view.VisibleColumns[view.FocusedColumn.VisibleIndex + 1];
                // At the last column focus does not move, so the editor reopens on the same
                // column.
                view.ShowEditor();
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Tab && e.Modifiers == Keys.Shift || e.KeyCode == Keys.Left)
            {
                DoClosePopup(PopupCloseMode.ButtonClick);
                view.CloseEditor();
                view.UpdateCurrentRow();
                // Focus only moves when a previous visible column exists.
                if (view.FocusedColumn.VisibleIndex > 0)
                    view.FocusedColumn = view.VisibleColumns[view.FocusedColumn.VisibleIndex - 1];
                view.ShowEditor();
                e.Handled = true;
            }
        }
    }
}
