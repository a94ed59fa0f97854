/*
 * Wraps a DevExpress tree list that is bound through a BindingSource to a flat list of
 * ProjectExplorerElement records. SetDataSource loads that list, rebuilds the node image list and
 * assigns each element's ImageIndex. Lookups by reference name or command key run an operator over
 * all nodes and map the found node back to its record, and SelectedExplorerElement focuses a node
 * the same way. Double-clicking a node raises ElementDoubleClick with that node's record. Custom
 * drawing bolds nodes whose referenced UI element is visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using JalreRex.Commons.Utils;

namespace JalreRex.Windows.UserInterfaceControls.ProjectExplorer {
    [ToolboxItem(false)]
    public partial class ProjectExplorer : UserControl {
        public event EventHandler<ElementEventArgs> ElementDoubleClick;

        /// <summary>
        /// This property can only be set. A null value is ignored and focus stays where it was.
        /// </summary>
        public ProjectExplorerElement SelectedExplorerElement {
            set { this.SetFocusedElement(value); }
        }

        public ProjectExplorer() {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the first top-level node, or null when the tree is empty.
        /// </summary>
        public TreeListNode GetRootNode() {
            if (this.treeList.Nodes.Count > 0)
                return this.treeList.Nodes[0];
            else
                return null;
        }

        /// <summary>
        /// The image list is cleared on every call, so indices from a previous data source are
        /// discarded. A null list only rebinds and clears the images.
        /// </summary>
        public void SetDataSource(List<ProjectExplorerElement> explorerElements) {
            this.bsExplorer.DataSource = explorerElements;
            this.imgListNodes.Images.Clear();
            if (explorerElements != null) {
                foreach (ProjectExplorerElement item in explorerElements) {
                    item.ImageIndex = this.AddImageToList(item.NodeImage);
                }
            }
        }

        /// <summary>
        /// Returns the record of the matched node, or null when no node matches.
        /// </summary>
        public ProjectExplorerElement FindByReferenceElement(string referenceName) {
            FindNodeByReferenceOperator opr = new FindNodeByReferenceOperator(referenceName);
            this.treeList.NodesIterator.DoOperation(opr);
            if (opr.Node != null)
                return this.treeList.GetDataRecordByNode(opr.Node) as ProjectExplorerElement;
            return null;
        }

        public ProjectExplorerElement FindByCommandKey(string commandKey) {
            FindNodeByCommandKeyOperator opr = new FindNodeByCommandKeyOperator(commandKey);
            this.treeList.NodesIterator.DoOperation(opr);
            if (opr.Node != null)
                return this.treeList.GetDataRecordByNode(opr.Node) as ProjectExplorerElement;
            return null;
        }

        /// <summary>
        /// Expands all the tree nodes
        /// </summary>
        public void ExpandAll() {
            this.treeList.ExpandAll();
        }

        #region Domain logic
        private DevExpress.XtraTreeList.Nodes.TreeListNode FindNodeByObject(ProjectExplorerElement parent) {
            DevExpress.XtraTreeList.Nodes.TreeListNode result = null;
            FindNodeByObjectOperator opr = new FindNodeByObjectOperator(parent);
            this.treeList.NodesIterator.DoOperation(opr);
            if (opr.Node != null)
                result = opr.Node;

            return result;
        }

        /// <summary>
        /// Images are keyed by their hash code, so elements that share one Image instance share one
        /// list entry. For example, if two elements use the same image, the first adds it at index
        /// 0 and the second finds the key and also gets 0. A null image yields -1.
        /// </summary>
        private int AddImageToList(Image image) {
            if (image != null) {
                string imageKey = image.GetHashCode().ToString();
                if (!this.imgListNodes.Images.ContainsKey(imageKey)) {
                    this.imgListNodes.Images.Add(imageKey, image);
                }
                return this.imgListNodes.Images.IndexOfKey(imageKey);
            }
            return -1;
        }

        private void SetFocusedElement(ProjectExplorerElement element) {
            if (element != null) {
                TreeListNode node = this.FindNodeByObject(element);
                this.treeList.SetFocusedNode(node);
            }
        }
        #endregion

        /// <summary>
        /// The mouse position is converted to tree client coordinates for the hit test. A
        /// double-click outside any node raises nothing.
        /// </summary>
        private void TreeListDoubleClick(object sender, EventArgs e) {
            TreeListHitInfo hitInfo = (sender as TreeList).CalcHitInfo((sender as TreeList).PointToClient(Control.MousePosition));
            if (hitInfo.Node != null) {
                this.OnElementDoubleClick(new ElementEventArgs((ProjectExplorerElement)this.treeList.GetDataRecordByNode(hitInfo.Node)));
            }
        }

        /// <summary>
        /// Only the appearance for this draw call changes. Selected nodes get a gray background
        /// whether or not the bold rule applies.
        /// </summary>
        private void TreeListCustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e) {
            ProjectExplorerElement pee = this.treeList.GetDataRecordByNode(e.Node) as ProjectExplorerElement;
            if (pee != null && pee.ReferenceElement != null && pee.ReferenceElement.Visible)
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);

            if (e.Node.Selected)
                e.Appearance.BackColor = Color.Gray;
        }

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        protected virtual void OnElementDoubleClick(ElementEventArgs e) {
            if (this.ElementDoubleClick != null) {
                this.ElementDoubleClick(this, e);
            }
        }
    }
}
