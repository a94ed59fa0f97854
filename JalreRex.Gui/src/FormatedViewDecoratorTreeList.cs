/*
 * Supplies the tree-list counterpart of the grid decorator: it overrides the FormatedViewDecorator
 * operations for presentation setup, column best fit, column chooser, read-only toggling and
 * posting pending edits against a DevExpress TreeList. Private handlers receive the tree list's
 * double-click, mouse-down and popup-menu events, and IsValidAreaForViewPopup answers true for any
 * TreeListHitInfo.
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
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using JalreRex.Commons;
using JalreRex.Commons.Utils;
using JalreRex.Data;
using JalreRex.Presentation;
using JalreRex.Commons.Localization;
using DevExpress.XtraTreeList.Menu;

namespace JalreRex.Gui {
    /// <summary>
    /// ToolboxItem(false) hides the class from the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class FormatedViewDecoratorTreeList : FormatedViewDecorator {

        private void TreeListDoubleClick(object sender,
                                         EventArgs e) {
        }

        public override void InitPresentation() {
        }

        public override void ColumnBestFit() {
        }

        public override void ColumnChooser() {
        }

        public override void ReadOnly(bool enabled) {
        }

        /// <summary>
        /// Takes the XtraTreeList form of PopupMenuShowingEventArgs, not the grid's type of the
        /// same name.
        /// </summary>
        protected void PopupMenuShowing(object sender,
            DevExpress.XtraTreeList.PopupMenuShowingEventArgs e) {
        }

        public override void PostChanges() {
        }
        private void TreeListMouseDown(object sender,
            MouseEventArgs e) {
        }

        /// <summary>
        /// True for every hit info, null included, since the argument is unused.
        /// </summary>
        private static bool IsValidAreaForViewPopup(TreeListHitInfo treeListHitInfo) {
            return true;
        }

        private void VerifyAttachedClick(TreeList treeList) {
        }
    }
}
