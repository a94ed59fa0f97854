/*
 * Supplies a FormatedViewDecorator for a DevExpress GridView, overriding its presentation
 * operations: setup, panel update, column best fit, column chooser, clearing grouping, auto
 * filter, sorting, filter editing and read-only toggling. Private handlers take the grid's
 * double-click, mouse-down and popup-menu events, typed with GridView and GridHitInfo. IsGrouped
 * and IsValidAreaForViewPopup return true for every input, so a caller branching on either always
 * takes the true path.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using JalreRex.Commons;
using JalreRex.Commons.Utils;
using JalreRex.Data;
using JalreRex.Presentation;
using Castle.Windsor;

namespace JalreRex.Gui {
    /// <summary>
    /// ToolboxItem(false) keeps the class out of the Windows Forms designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class FormatedViewDecoratorGridView : FormatedViewDecorator {
        public override void InitPresentation() {
        }
        public override void GridPanelUpdate() {
        }

        public override void ColumnBestFit() {
        }

        public override void ColumnChooser() {
        }

        public override void ClearGridGroup() {
        }

        public override void ShowColumnAutoFilter() {
        }

        public override void ShowColumnSorting() {
        }

        public override void OnFilterEdition() {
        }

        public override void ReadOnly(bool enabled) {
        }

        /// <summary>
        /// Reports true whatever the grid's grouping state is.
        /// </summary>
        public bool IsGrouped() {
            return true;
        }

        protected void PopupMenuShowing(object sender,
            DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e) {
        }

        private void GridViewDoubleClick(object sender,
                                         EventArgs e) {
        }

        private void GridViewMouseDown(object sender,
            MouseEventArgs e) {
        }

        /// <summary>
        /// Accepts any hit location, a null hit info included, because the parameter is never read.
        /// </summary>
        private static bool IsValidAreaForViewPopup(GridHitInfo gridHitInfo) {
            return true;
        }

        private void VerifyAttachedClick(GridView gridView) {
        }
    }
}
