/*
 * Starts DevExpress TreeList drags and finds the data record a drop lands on. A left press with no
 * modifier, or with Alt, records its hit info. A left-button move that began on a cell and leaves
 * the system drag rectangle calls the base DoDragDrop, with an operation chosen from the modifiers
 * held then.
 */
using System;
using JalreRex.Gui.DataTransfer;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace JalreRex.Windows.Views.DataTransfer
{
	public sealed class DxTreeListDragDropHelper: DragDropHelper
	{
		private TreeListHitInfo dragStartHitInfo;
        
		public DxTreeListDragDropHelper(System.Windows.Forms.Control dropTarget, IDataTransferHandler dataTransferHandler) : base(dropTarget, dataTransferHandler)
		{
			dropTarget.AllowDrop = true;
			dropTarget.MouseDown += MouseDown;
			dropTarget.MouseMove += MouseMove;
		}
        
		private void MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Only a press with no modifier or with Alt records hit info; a Shift or Ctrl
				// press clears any earlier hit info.
				if (ModifierKeys == Keys.None || ModifierKeys == Keys.Alt)
				{
					TreeList control = (TreeList) sender;
					dragStartHitInfo = control.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
				}
				else
				{
					dragStartHitInfo = null;
				}
			}
		}

		private void MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && dragStartHitInfo != null && dragStartHitInfo.HitInfoType == HitInfoType.Cell)
			{
				var dragSize = SystemInformation.DragSize;
				// This is a SystemInformation.DragSize rectangle centred on the press point. For
				// example, a 4x4 size and a press at (100,50) cover X 98 to 101 and Y 48 to 51, so
				// a move to (102,50) starts the drag.
				var dragRect = new System.Drawing.Rectangle(new System.Drawing.Point(dragStartHitInfo.MousePoint.X - dragSize.Width/2, dragStartHitInfo.MousePoint.Y - dragSize.Height/2), dragSize);
				if (!dragRect.Contains(new System.Drawing.Point(e.X, e.Y)))
				{
					// Shift and Ctrl are read here, at move time, so pressing them after a plain
					// press still selects their operation.
					if (ModifierKeys == Keys.None)
					{
						DoDragDrop(DragDropEffects.Copy, DataTransferOperation.Copy);
					}
					else if (ModifierKeys == Keys.Alt)
					{
						DoDragDrop(DragDropEffects.Copy, DataTransferOperation.ExternalCopyRow);
					}
					else if (ModifierKeys == Keys.Shift)
					{
						DoDragDrop(DragDropEffects.Copy, DataTransferOperation.ExternalCopyColumn);
					}
					else if (ModifierKeys == Keys.Control)
					{
						DoDragDrop(DragDropEffects.Copy, DataTransferOperation.ExternalCopyCell);
					}
				}
			}
		}

		protected override object GetDropTargetId(object sender, DragEventArgs e)
		{
			var treeList = (TreeList)sender;
			// Drag coordinates are screen based, so they are converted to tree client coordinates
			// before hit testing.
			var treeLocation = treeList.PointToClient(new System.Drawing.Point(e.X, e.Y));
			var treeHit = treeList.CalcHitInfo(treeLocation);
			var dropTargetNode = treeHit.Node;
			return treeList.GetDataRecordByNode(dropTargetNode);
		}
	}
}
