/*
 * Lets a DevExpress tree list drag the node that was pressed, carrying that node's id, and name
 * the drop target by a hit test at the drop point.
 */
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraTreeList;

namespace JalreRex.Gui.DataTransfer
{
	public sealed class DxTreeListDragDropHelper : DragDropHelper
	{
		private TreeListHitInfo dragStartHitInfo;

		public DxTreeListDragDropHelper(TreeList treeList,IDataTransferHandler dataTransferHandler) : base(treeList,dataTransferHandler)
		{
			treeList.MouseDown+=new MouseEventHandler(this.MouseDown);
			treeList.MouseMove+=new MouseEventHandler(this.MouseMove);
		}

		private void MouseDown(object sender,MouseEventArgs e)
		{
			dragStartHitInfo=((TreeList)sender).CalcHitInfo(new Point(e.X,e.Y));
		}

		private void MouseMove(object sender,MouseEventArgs e)
		{
			if (e.Button==MouseButtons.Left && dragStartHitInfo.Node!=null)
			{
				DataTransferOperation o=dataTransferHandler.CreateDataTransferOperation(DataTransferOperation.Move);
				// The node's Tag must hold a boxed int, and the operation from the handler must
				// already carry a TransferInfo with a non-null Ids list; the dragged node's id is
				// appended to it.
				o.TransferInfo.Ids.Add((int) dragStartHitInfo.Node.Tag);
				DoDragDrop(System.Windows.Forms.DragDropEffects.Move,o);
			}
		}

		protected override object GetDropTargetId(object sender,DragEventArgs e)
		{
			return ((TreeList)sender).CalcHitInfo(((TreeList) sender).PointToClient(new Point(e.X, e.Y)));
		}
	}
}
