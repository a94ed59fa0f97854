/*
 * Hosts a DevExpress TreeList with columns for each node's name, key, image, order, tooltip and
 * node type, and raises OpenView with an OpenViewEventArgs. InitViewExplorer takes a list of
 * ViewInfo records, an ImageList and a color. SetSelectedNode returns true for any key and
 * filterViews returns null for any list. ViewExplorerInfo pairs a title with a list of ViewInfo
 * for data-contract serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using JalreRex.Commons;
using JalreRex.Commons.Utils;
using DevExpress.XtraTreeList.Nodes;
using JalreRex.Data;
using Castle.Windsor;
using Jalrerex.Commons.Services;
using System.Runtime.Serialization;

namespace JalreRex.Gui {
    [ToolboxItem(false)]
    public class ViewExplorer : XtraUserControl {

        private readonly ResourcesLoader resources;
        private Color color;
        private IContainer components;
        private TreeList treeViewExplorer;
        private TreeListColumn explorerColumnName;
        private TreeListColumn explorerColumnKey;
        private TreeListColumn explorerColumnImage;
        private TreeListColumn explorerColumnOrder;
        private TreeListColumn explorerColumnTooltip;
        private TreeListColumn explorerColumnNodeType;

        /// <summary>
        /// Stays null until a handler subscribes, as with any field-like event.
        /// </summary>
        public event EventHandler<OpenViewEventArgs> OpenView;

        public ViewExplorer() {
        }

        public void InitViewExplorer(List<ViewInfo> viewsInfo, ImageList imageListExplorer, Color color) {
        }

        public void ClearViewExplorer() {
        }

        public void EnableExplorer(Boolean enable) {
        }

        /// <summary>
        /// Reports true for any key, whether or not a matching node exists.
        /// </summary>
        public bool SetSelectedNode(string key) {
            return true;
        }

        /// <summary>
        /// Returns null rather than an empty list, so callers must check the result before
        /// iterating it.
        /// </summary>
        public List<ViewInfo> filterViews(
            List<ViewInfo> viewsInfo) {
            return null;
        }

        public void HideNode(string key) {
        }


        private void TreeViewExplorerCustomDrawNodeCell(Object sender,
                                                        CustomDrawNodeCellEventArgs e) {
        }

        void TreeViewExplorerDoubleClick(object sender, EventArgs e)
        {
        }

        #region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
        }

        #endregion



        #endregion
    }

    /// <summary>
    /// DataContract with DataMember on both properties makes Title and Views the whole serialized
    /// form of ViewExplorerInfo.
    /// </summary>
    [DataContract]
    public class ViewExplorerInfo
    {
        [DataMember]
        public string Title
        {
            get;
            set;
        }

        [DataMember]
        public List<ViewInfo> Views
        {
            get;
            set;
        }
    }


}
