/*
 * Declares the service that imports cost and organisation structure templates into a session; as
 * the bodies stand, both import methods leave the session unchanged, the lookups return null and
 * the existence check returns true.
 */
using System.IO.Compression;
#region

using System.Collections.Generic;
using System.IO;
using JalreRex.Infraestructura;
using Ionic.Zip;
using NHibernate;
using Opus.Control.CatalogoGeneral.Domain;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.EstructuraDeOrganizacion;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Proyecto;
using Jalrerex.Windows.ProjectSession;
using JalreRex.Windows.ProjectSession;
using Opus.Control.Aplicacion.Services.ConectividadM1;
using File = System.IO.File;

#endregion

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
	/// <summary>
	/// Imports cost-structure and organisation-structure templates into the project open in the
	/// given NHibernate session.
	/// </summary>
	public class CatalogoPlantillaServices
	{
		private string mascaraEdo;

		public void ImportarPlantillaEdc(PlantillaEdc plantilla, ISession session, bool showEdoQuestion)
		{
		}

		private bool ExisteEdo(ISession session, bool showEdoQuestion)
		{
			// Returns true for every session and flag value passed in.
			return true;
		}

		public void ImportarPlantillaEdo(PlantillaEdo plantilla, ISession session)
		{
		}

		/// <summary>
		/// This overload is chosen by parameter type: a string argument selects this private
		/// version, a PlantillaEdo argument the public one.
		/// </summary>
		private List<CuentaEDO> ImportarPlantillaEdo(string plantilla, ISession session)
		{
			return null;
		}

		private void ReconstruirMascara(IList<CuentaEDO> list, ISession session)
		{
		}

		internal Opus.Control.Domain.Proyecto.CProyecto DeserializeProyecto(PlantillaProyecto plantilla)
		{
			return null;
		}

		private MemoryStream LoadPlantillaInMemory(string plantilla)
		{
			return null;
		}

		/// <summary>
		/// Never reads mascaraEdo; every call yields null, so callers must handle a null mask.
		/// </summary>
		public string GetMascaraEdo()
		{
							return null;
		
		}
	}
}
