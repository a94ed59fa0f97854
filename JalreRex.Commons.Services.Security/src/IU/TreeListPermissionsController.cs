using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalreRex.Commons.Services;
using JalreRex.Commons.Services.Security.Policies;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;

using System.Collections.Generic;
using JalreRex.Commons.Services.Security.Configuration;

namespace JalreRex.Commons.Services.Security.IU
{
	/// <summary>
	/// Esta clase permite administrar los permisos
	/// sobre los objetos de seguridad de un tipo de documento
	/// </summary>
	internal class TreeListPermissionsController : IDisposable
	{		
		/// <summary>
		/// treeList is readonly, so it can only be set in the constructor. The constructor shown
		/// does not assign it, so it stays null.
		/// </summary>
		readonly TreeList treeList;
		/// <summary>
		/// This set holds the permission columns. Its default is null until something assigns it.
		/// </summary>
		HashSet<TreeListColumn> columnasDePermisos;
		PopupMenu popup;

		#region Propiedades

		/// <summary>
		/// aTreeList is not stored. Neither treeList nor columnasDePermisos is set by this
		/// constructor.
		/// </summary>
		internal TreeListPermissionsController(TreeList aTreeList)
		{
			
		}
		/// <summary>
		/// The controller owns whatever menu is assigned here. Dispose disposes it, so callers
		/// should not dispose a menu they hand over.
		/// </summary>
		internal PopupMenu PopupMenu
		{
			get{ return popup;}
			set{ popup = value;}
		}
		#endregion
        #region Funciones

		internal bool LoadPermissions(Group group, DocumentType documentType)
		{
            // This returns true for any group and document type, including null arguments, because
            // neither is read.
            return true;
		}

		#endregion

		#region Eventos
		private void Initialize()
		{
		}

		/// <summary>
		/// Maneja el evento que se dispara cuando se esta dibujando las celdas
		/// </summary>
		/// <param name="sender">Componente que enviia el evento</param>
		/// <param name="e">Parametros de personalizacion del evento</param>
		private void TreeListCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
		{
		}

		/// <summary>
		/// Maneja el evento OnShowingEditor del treeList
		/// </summary>
		/// <param name="sender">Componente que envía el evento</param>
		/// <param name="e">Parámetros vacíos</param>
		private void TreeListShowingEditor(object sender, CancelEventArgs e)
		{
			
		}

		/// <summary>
		/// Se dispara cuando se presiona un botón del mouse sobre el control
		/// </summary>
		/// <param name="sender">Control que envió el evento</param>
		/// <param name="e">Argumentos del evento</param>
		private void TreeListMouseDown(object sender, MouseEventArgs e)
		{
		}


		/// <summary>
		/// Maneja el evento que se dispara cuando se esta dibujando las celdas
		/// </summary>
		/// <param name="sender">Componente que enviia el evento</param>
		/// <param name="e">Parametros de personalizacion del evento</param>
		private void TreeListCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Implementa la función Dispose de IDisposable
		/// </summary>
		public void Dispose()
		{
			// No finalizer is declared, so Dispose(false) is only reached if a subclass calls it.
			Dispose(true);
		}

		/// <summary>
		/// Implementa la función Dispose de IDisposable
		/// </summary>
		/// <param name="disposing">True indica que la función fue llamada desde
		/// Dispose, False indica que fue llamada desde el finalizador</param>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				// A null popup is skipped, so disposing a controller that never got a menu does
				// not throw. Calling Dispose twice disposes the same menu twice.
				if (popup != null)
					popup.Dispose();
			}
		}
		#endregion
	}
}
