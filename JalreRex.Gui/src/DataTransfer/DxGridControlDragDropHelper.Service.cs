/*
 * Lets a DevExpress grid start a row drag and name its drop target. A press records the hit test,
 * and a left-button move that began on a row asks the handler for a Move operation and starts the
 * base drag.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace JalreRex.Gui.DataTransfer
{
	public sealed class DxGridControlDragDropHelper : DragDropHelper
	{
		private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo dragStartHitInfo;

		public DxGridControlDragDropHelper(GridControl gridControl,IDataTransferHandler dataTransferHandler) : base(gridControl,dataTransferHandler)
		{
			gridControl.MouseDown+=new MouseEventHandler(this.MouseDown);
			gridControl.MouseMove+=new MouseEventHandler(this.MouseMove);
		}

		private void MouseDown(object sender,MouseEventArgs e)
		{
			dragStartHitInfo=GetGridControlGridView(sender).CalcHitInfo(new Point(e.X,e.Y));
		}

		private void MouseMove(object sender,MouseEventArgs e)
		{
			if ((e.Button==MouseButtons.Left) && (dragStartHitInfo.InRow))
			{
				DoDragDrop(DragDropEffects.Move,dataTransferHandler.CreateDataTransferOperation(DataTransferOperation.Move));
			}
		}

		protected override object GetDropTargetId(object sender,DragEventArgs e)
		{
			// Drag coordinates are in screen space, so they are mapped to grid client space before
			// the hit test, and the resulting GridHitInfo itself is the target id given to the
			// handler.
			return GetGridControlGridView(sender).CalcHitInfo(GetGridControlGridView(sender).GridControl.PointToClient(new Point(e.X,e.Y)));
		}

		private static GridView GetGridControlGridView(object sender)
		{
			return ((GridControl)sender).MainView as GridView;
		}
	}
}
