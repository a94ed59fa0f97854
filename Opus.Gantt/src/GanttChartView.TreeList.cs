/*
 * Connects the Gantt chart control to its tree list and Gantt column. Repaint and batch-update
 * calls are passed on to the column, and the header repaint uses the control's own Update. Node
 * numbering walks the tree depth-first and keeps its running counter in the tree list's
 * AbsoluteIndex. MeasureNode sets that counter before LayoutNode advances it, so numbering has to
 * start from MeasureNode.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraReports.Native;
using Opus.Gantt;

namespace Opus.Gantt
{
    public partial class GanttChartView : UserControl, INotifyPropertyChanged
    {
        private GanttTreeList treeList;
        /// <summary>
        /// Repintar checks this for null, but BeginGanttUpdate and EndGanttUpdate call it directly,
        /// so it must be assigned before batching.
        /// </summary>
        private GanttColumn ganttColumn1;

        /// <summary>
        /// Ignores its argument and reports every node as visible.
        /// </summary>
        private bool IsVisible(TreeListNode node)
        {
            return true;
        }

        private enum DragType
        {
            None,
            Task,
            Work,
            CompletedWork,
            Marker
        }

        /// <summary>
        /// Does nothing when no Gantt column is attached.
        /// </summary>
        public void Repintar()
        {
            if (this.ganttColumn1 != null)
            {
                this.ganttColumn1.RefreshEditor(false);
            }
        }

        public void RepintarHeader()
        {
            this.Update();
        }

        /// <summary>
        /// Meant to be paired with EndGanttUpdate on the same column.
        /// </summary>
        public void BeginGanttUpdate()
        {
            this.ganttColumn1.BeginGanttUpdate();
        }

        public void EndGanttUpdate()
        {
            this.ganttColumn1.EndGanttUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        private void LayoutNode(TreeListNode n)
        {
            // Pre-order numbering gives a node the current counter before its children. With root
            // children A (having child A1) and B, the order is A=1, A1=2, B=3.
            n.Id = this.treeList.AbsoluteIndex;
            this.treeList.AbsoluteIndex = this.treeList.AbsoluteIndex + 1;

            foreach (TreeListNode node in n.Nodes)
                LayoutNode(node);
        }
        private void MeasureNode(TreeListNode n)
        {
            // The root always gets 0 and the counter restarts at 1, so each call renumbers the
            // whole subtree from scratch.
            n.Id = 0;
            this.treeList.AbsoluteIndex = 1;

            foreach (TreeListNode node in n.Nodes)
                LayoutNode(node);

        }
        private void PaintNode(TreeListNode n)
        {
        }
        private void HitTestNode(TreeListNode n)
        {
        }
        #endregion
    }

}
