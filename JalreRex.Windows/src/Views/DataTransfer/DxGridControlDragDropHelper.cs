/*
 * Starts DevExpress grid drags and finds the row a drop lands on. A plain left press records its
 * hit info. A later left-button move to another row handle then calls the base DoDragDrop, with an
 * operation picked from the modifier keys held at that moment.
 */
using System;
using JalreRex.Gui.DataTransfer;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Control = System.Windows.Forms.Control;

namespace JalreRex.Windows.Views.DataTransfer
{
	public sealed class DxGridControlDragDropHelper: DragDropHelper
	{
		/// <summary>
		/// Hit info of the last plain left press. It is null after a left press with modifiers,
		/// which blocks dragging until the next plain press.
		/// </summary>
		private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo dragStartHitInfo;
        
		public DxGridControlDragDropHelper(System.Windows.Forms.Control control, IDataTransferHandler dataTransferHandler) : base(control, dataTransferHandler)
		{
			// The handlers are attached to the control itself, so each sender is this control,
			// expected to be a GridControl.
			control.AllowDrop = true;
			control.MouseDown += MouseDown;
			control.MouseMove += MouseMove;
			control.DragLeave += DragLeave;
		}
        
		protected override object GetDropTargetId(object sender, DragEventArgs e)
		{
			var gridView = GetGridControlGridView(sender);
			// DragEventArgs gives screen coordinates, so they are converted to grid client
			// coordinates before hit testing.
			var gridPoint = gridView.GridControl.PointToClient( new System.Drawing.Point(e.X, e.Y));
			var dragOverHiHitInfo = gridView.CalcHitInfo(gridPoint);
			var rowHandle = dragOverHiHitInfo.RowHandle;
			// A negative row handle gives a null target instead of a row object.
			return rowHandle < 0 ? null : gridView.GetRow(rowHandle);
		}

		private void DragLeave(object sender, EventArgs e)
		{
			var gridView = GetGridControlGridView(sender);
			gridView.ClearSelection();
		}
        
		private void MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Modifier keys held at press time disarm the drag, because the earlier hit info is
			// cleared and Alt, Shift or Ctrl only take effect once the drag starts.
			if (e.Button == MouseButtons.Left && ModifierKeys == 0)
			{
				var gridView = GetGridControlGridView(sender);
				if (gridView != null) dragStartHitInfo = gridView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
			}
			else if (e.Button == MouseButtons.Left)
			{
				dragStartHitInfo = null;
			}
		}
        
		private void MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!AllowDrop) return;
			if (e.Button != MouseButtons.Left || dragStartHitInfo == null || !dragStartHitInfo.InRowCell) return;
            
			var gridView = GetGridControlGridView(sender);
			if (gridView == null) return;
            
			var dragOverHiHitInfo = gridView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
			// There is no size threshold: the drag begins once the pointer reaches a different row
			// handle, so moves within the pressed row never start one.
			if (dragStartHitInfo.RowHandle == dragOverHiHitInfo.RowHandle) return;
            
			// Only an exact single modifier matches, so a combination such as Ctrl+Shift starts no
			// drag.
			if (ModifierKeys == Keys.None)
			{
				DoDragDrop(System.Windows.Forms.DragDropEffects.Copy, DataTransferOperation.Copy);
			}
			else if (ModifierKeys == Keys.Alt)
			{
				DoDragDrop(System.Windows.Forms.DragDropEffects.Copy, DataTransferOperation.ExternalCopyRow);
			}
			else if (ModifierKeys == Keys.Shift)
			{
				DoDragDrop(System.Windows.Forms.DragDropEffects.Copy, DataTransferOperation.ExternalCopyColumn);
			}
			else if (ModifierKeys == Keys.Control)
			{
				DoDragDrop(System.Windows.Forms.DragDropEffects.Copy, DataTransferOperation.ExternalCopyCell);
			}
		}

		private static GridView GetGridControlGridView(object sender)
		{
			if (sender is GridControl gridControl)
			{
				// Returns null when the main view is not a GridView, as it does when the sender is
				// not a GridControl.
				return gridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
			}
			return null;
		}
	}
}
