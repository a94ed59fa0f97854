using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace JalreRex.Gui.DataTransfer
{
	/// <summary>
	/// Provides basic functionality for drag and drop operations.
	/// </summary>
	public class DragDropHelper
	{
		/// <summary>
		/// Control that should implement drap and drop functionality
		/// </summary>
		protected Control targetControl;
		/// <summary>
		/// Data transfer handler assigned to this helper.
		/// </summary>
		protected JalreRex.Windows.Views.DataTransfer.IDataTransferHandler dataTransferHandler;

		/// <summary>
		/// Creates new instance of helper.
		/// </summary>
		/// <param name="control">Control that should implement drag and drop functionality.</param>
		/// <param name="dataTransferHandler">Data transfer handler</param>
		public DragDropHelper(Control control,JalreRex.Windows.Views.DataTransfer.IDataTransferHandler dataTransferHandler)
		{
			this.targetControl=control;
			this.dataTransferHandler=dataTransferHandler;

			// Dropping is enabled on the control and both handlers are attached here. The helper
			// holds no detach, so it lives as long as the control's events.
			targetControl.AllowDrop=true;
			targetControl.DragDrop+=new DragEventHandler(this.DragDrop);
			targetControl.DragOver+=new DragEventHandler(this.DragOver);
		}

		private void DragOver(object sender,DragEventArgs e)
		{
			// Only drags carrying a ViewDataDTO are accepted. Other data leaves the effect
			// unchanged, and the drop is refused.
			if (e.Data.GetDataPresent(typeof(ViewDataDTO)))
			{
				e.Effect=DragDropEffects.All;
			}
		}

		private void DragDrop(object sender,DragEventArgs e)
		{
			// The drop target id comes from the overridable hook, so grid and tree subclasses can
			// report the hit row or node.
			ViewDataDTO dto=(ViewDataDTO)e.Data.GetData(typeof(ViewDataDTO));
			object dropTargetId=GetDropTargetId(sender,e);

			dataTransferHandler.ProcessDataTransferObject(dto,dropTargetId);
		}

		/// <summary>
		/// Executes drag and drop operation. Should be called on MouseDown, MouseMove or other specific mouse event.
		/// </summary>
		/// <param name="dragDropEffects">Window drag and drop effect</param>
		/// <param name="operation">Data transfer operation to execute</param>
		public void DoDragDrop(DragDropEffects dragDropEffects,JalreRex.Windows.Views.DataTransfer.DataTransferOperation operation)
		{
			// A handler with nothing to transfer starts no drag.
			ViewDataDTO viewData=dataTransferHandler.GetDataTransferObject(operation);
			if (viewData!=null)
			{
				IDataObject data=CreateSerializableDataObject(viewData);
				// The dragDropEffects argument is ignored; every effect is always offered.
				targetControl.DoDragDrop(data,DragDropEffects.All);
			}
		}

		/// <summary>
		/// Whether the control takes part in drag and drop; subclasses start no drag when it is off.
		/// </summary>
		public bool AllowDrop
		{
			get { return targetControl.AllowDrop; }
			set { targetControl.AllowDrop=value; }
		}

		/// <summary>
		/// Modifier keys held now, which choose the operation a drag carries.
		/// </summary>
		protected static Keys ModifierKeys
		{
			get { return Control.ModifierKeys; }
		}

		/// <summary>
		/// Wraps data object so it can be used by drag and drop functionality
		/// </summary>
		/// <param name="data">Object whish should be wrapped</param>
		/// <returns>Data object holding the given object</returns>
		private static IDataObject CreateSerializableDataObject(object data)
		{
			DataObject dataObj=new DataObject();
			// The data is stored under its own runtime type, so readers must ask for that exact
			// type, such as ViewDataDTO.
			dataObj.SetData(data.GetType(),data);
			return dataObj;
		}

		/// <summary>
		/// Gets id of drop target control, if sender is a grid controll. This identifier is sent to data transfer
		/// handler so it can handle data.
		/// </summary>
		/// <param name="sender">Object where drop method is implemented</param>
		/// <param name="e">Drag and drop event arguments</param>
		/// <returns>Drop target control id</returns>
		protected virtual object GetDropTargetId(object sender,DragEventArgs e)
		{
			return null;
		}
	}
}
