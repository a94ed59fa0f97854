/*
 * A named deduction type. ClaveYNombre joins the inherited Clave and the Nombre with " - ", and
 * the constructor starts Nombre as empty text.
 */
using JalreRex.Domain;

namespace Opus.Control.Domain.Contratos
{
	public class TipoDeduccion : Entity
	{
		private string nombre;

		#region Propiedades

		public virtual string Nombre
		{
			get { return nombre; }
			set { nombre = value; }
		}

		public virtual string ClaveYNombre
		{
			// With an empty Nombre, the text still ends in " - " after the Clave.
			get { return Clave + " - " + Nombre; }
		}



		#endregion

		#region Constructores
		/// <summary>
		/// Constructor principal
		/// </summary>
		public TipoDeduccion()
			: base()
		{
			this.nombre = "";
		}
		#endregion
	}
}
