using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;

namespace JalreRex.Gui.DataTransfer
{
	public sealed partial class ClipboardHelper
	{
		private JalreRex.Windows.Views.DataTransfer.IDataTransferHandler transferHandler;

		/// <summary>
		/// Creates new instance of Clipboard helper.
		/// </summary>
		/// <param name="dataTransferHandler">Data transfer handler implementation</param>
		public ClipboardHelper(JalreRex.Windows.Views.DataTransfer.IDataTransferHandler dataTransferHandler)
		{
			this.transferHandler=dataTransferHandler;
		}

		/// <summary>
		/// Places selected data into Windows clipboard. This method adds custom (wrapped) data object
		/// to Windows clipboard as well as it add text version of data. Text version is a list of
		/// semicolon separated ids.
		/// </summary>
		/// <param name="operation">Data transfer operation info</param>
		public void SetClipboard(JalreRex.Windows.Views.DataTransfer.DataTransferOperation operation)
		{
			try
			{
				{
					// The handler's transfer object travels wrapped in the data object; when it
					// holds a TransferInfo (or TransferInfoPlus) its ids give the text form.
					ViewDataDTO viewData=transferHandler.GetDataTransferObject(operation);
					IDataObject dataObject=GetDataObjectForClipboard(viewData);
					TransferInfo transferInfo=viewData?.DataTransferObject as TransferInfo;
					TransferInfoPlus transferInfoPlus=viewData?.DataTransferObject as TransferInfoPlus;
					// The handler's own text, or a single space, stands in as the text form when
					// there are no ids.
					String idsStr=transferHandler.GetDataTransferObjectAsString(operation) ?? " ";
					if (transferInfo!=null || transferInfoPlus!=null)
					{
						if (transferInfo!=null && transferInfo.Ids!=null)
						{
							List<int> identificadores=transferInfo.Ids;
							if (identificadores!=null && identificadores.Count>0)
							{
								// Ids are joined with ';', e.g. [4,7,9] gives "4;7;9".
								idsStr=identificadores[0].ToString();
								for (int i=1;i<identificadores.Count;i++)
								{
									idsStr+=';'+identificadores[i].ToString();
								}
							}
						}
						else if (transferInfoPlus!=null && (transferInfoPlus.Identificadores!=null) && (transferInfoPlus.Identificadores.Count>0))
						{
							Dictionary<string,List<int>>.Enumerator dd=transferInfoPlus.Identificadores.GetEnumerator();
							System.Collections.Generic.KeyValuePair<string,List<int>> valor;
							while (dd.MoveNext())
							{
								idsStr="";
								valor=dd.Current;
								if (valor.Value!=null && valor.Value.Count>0)
								{
									idsStr=valor.Key+';'+valor.Value[0];
									for (int i=1;i<valor.Value.Count;i++)
									{
										idsStr+=","+valor.Value[i];
									}
								}
							}
						}
					}
					dataObject.SetData(DataFormats.Text,idsStr);
					// Passing true keeps the data on the clipboard after the application exits.
					Clipboard.SetDataObject(dataObject,true);
				}
			}
			catch (Exception ex)
			{
				// Rethrowing with "throw ex" resets the stack trace to this method.
				throw ex;
			}
		}

		/// <summary>
		/// Gets data object from Windows clipboard
		/// </summary>
		/// <returns>Windows data object</returns>
		public object GetClipboard()
		{
			IDataObject iData;
			iData=Clipboard.GetDataObject();
			if (iData==null)
			{
				return null;
			}
			try
			{
				// Any failure to read the clipboard format yields null instead of an exception.
				return iData.GetData(typeof(List<int>));
			}
			catch (Exception)
			{
			}
			return null;
		}

		private IDataObject GetDataObjectForClipboard(ViewDataDTO viewData)
		{
			if (viewData!=null)
			{
				return ClipboardHelper.CreateSerializableDataObject(viewData);
			}
			// When the handler returns no transfer object, an empty data object is returned so
			// that only the text form is set.
			return new DataObject();
		}

		/// <summary>
		/// Wraps the object under its own runtime type, so readers ask for that type (ViewDataDTO).
		/// </summary>
		private static IDataObject CreateSerializableDataObject(object data)
		{
			DataObject dataObj=new DataObject();
			dataObj.SetData(data.GetType(),data);
			return dataObj;
		}

		/// <summary>
		/// Gets custom data object from clipboard
		/// </summary>
		/// <returns>Returns ViewDataDTO if such object exists in a clipboard</returns>
		public ViewDataDTO GetViewDataDTOfromClipboard()
		{
			IDataObject iData;
			iData=Clipboard.GetDataObject();
			if (iData==null)
			{
				return null;
			}
			try
			{
				return (ViewDataDTO)iData.GetData(typeof(ViewDataDTO));
			}
			catch (Exception)
			{
			}
			return null;
		}

		/// <summary>
		/// Executes Copy and Paste operations on active editors rather then in a container model.
		/// </summary>
		/// <param name="operation"> specify which operation shuld be executed. Can be DataTransferOperation.Copy or DataTransferOperation.Paste</param>
		/// <returns>Returns true if given operation specified, is  successfully processed</returns>
		public bool ExecuteActiveEditorOperation(JalreRex.Windows.Views.DataTransfer.DataTransferOperation operation)
		{
			JalreRex.Windows.Views.DataTransfer.IActiveTextEditorInfo editor=transferHandler.ActiveEditorInfo;
			if (editor==null || !editor.IsEditorActive)
			{
				return false;
			}
			editor.ExecuteActiveEditorOperation(operation);
			return true;
		}
	}
}
