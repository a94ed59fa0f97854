/*
 * Adds Hide and Show to a docked tool window of the base provider. Hide only clears Visible. Show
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
	public abstract class BaseCustomToolWindow: ToolWindow
	{	
		#region constructor
			/// <summary>
			///		Inicializa una nueva instancia de la clase <see cref="BaseCustomToolWindow"/>.
			/// </summary>
			protected BaseCustomToolWindow(string name, string title,  ToolWindowLocation location, object uiInterface) : base(name,title,location, uiInterface)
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
			ToolWindowCollection toolWindowCollection = GetParentCollection();
			
			if (toolWindowCollection == null)
				throw new ArgumentNullException("GetParentCollection()");
			
			// The entry found by Name may be a different object from this instance, so it is made
			// visible as well before it is selected.
			ToolWindow toolWindow = toolWindowCollection[Name];
			toolWindow.Visible = true;
			toolWindow.Select();
		}

		/// <summary>
		/// Subclasses return the tool window collection that holds this window under its Name; a
		/// null return makes Show throw.
		/// </summary>
		protected abstract	ToolWindowCollection GetParentCollection();
		#endregion
	}
}
