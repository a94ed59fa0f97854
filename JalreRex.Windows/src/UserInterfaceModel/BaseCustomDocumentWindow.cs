/*
 * Adds Hide and Show to a document window of the base provider. Hide only clears Visible. Show
 * also looks the window up by its Name in the collection a subclass supplies, then makes that
 * entry visible and selects it.
 */
namespace JalreRex.Windows.UserInterfaceModel
{
	#region using directives
		using	System;
	#endregion

	/// <summary>
	///		Ventana personalizada del provider base
	/// </summary>
	public abstract class BaseCustomDocumentWindow: DocumentWindow
	{	
		#region constructor
			/// <summary>
			///		Inicializa una nueva instancia de la clase <see cref="BaseCustomDocumentWindow"/>.
			/// </summary>
			protected BaseCustomDocumentWindow(string name, string title, object uiInterface) : base(name,title,uiInterface)
			{
			}
		#endregion

		#region methods
		public void Hide()
		{
			Visible = false;
		}

		public void Show()
		{			
			Visible = true;
			DocumentWindowCollection documentWindowCollection = GetParentCollection();
			
			if (documentWindowCollection == null)
				throw new ArgumentNullException("GetParentCollection()");
			
			// The entry found by Name may be a different object from this instance, so it is made
			// visible as well before it is selected.
			DocumentWindow documentWindow = documentWindowCollection[Name];
			documentWindow.Visible = true;
			documentWindow.Select();
		}

		/// <summary>
		/// Subclasses return the collection that holds this window under its Name; returning null
		/// makes Show throw ArgumentNullException.
		/// </summary>
		protected abstract	DocumentWindowCollection GetParentCollection();
		#endregion
	}
}
