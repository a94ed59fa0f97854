/*
 * Reads and deletes resource families and subfamilies through NHibernate queries on a
 * ProjectDataContext. A top-level family has no Padre, and a subfamily points to its parent
 * through Padre. A subfamily's display text has the form "Descripcion (Clave)".
 * DeleteFamilyInResources builds that text and QuitarFamilia receives it, while GetSubFamilias
 * parses the same form. DeleteFamily first checks for dependants and throws if any exist.
 * Otherwise it clears the family from resources of its TipoRecurso and only then deletes the
 * family row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Data;
using JalreRex.Domain;
using NHibernate;
using NHibernate.Criterion;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.Implementation
{
	public class RepositorioFamilia
	{
		public static IList<Familia> GetItems(ProjectDataContext context)
		{
			// Sorted by ParentId and then by Clave, so entries that share a parent come out
			// together in key order.
			return context.OfType<Familia>().OrderBy(f => f.ParentId).ThenBy(f => f.Clave).List();
		}

		public static IList<Familia> GetFamilias(ProjectDataContext context)
		{
			return context.OfType<Familia>().Where(f => f.Padre == null).List();
		}

		public static Familia GetFamilia(string clave, ProjectDataContext context)
		{
			// Only top-level families match, so a subfamily with the same Clave is never returned.
			return context.OfType<Familia>().Where(f => f.Clave == clave && f.Padre == null).List().FirstOrDefault();
		}

		public static IList<Familia> GetSubFamilias(ProjectDataContext context, int idPadre)
		{
			return context.OfType<Familia>().Where(f => f.Padre.ContieneEntityId == idPadre).List();
		}

		public static Familia GetSubFamilia(ProjectDataContext context, string claveFamilia, string claveSubFamilia)
		{
			return context.OfType<Familia>().Where(f => f.Clave == claveSubFamilia && f.Padre.Clave == claveFamilia).List().FirstOrDefault();
		}

		public static IList<Familia> GetSubFamilias(ProjectDataContext context, string padre)
		{
			// Splits text like "Aceros (01)" into subFamily "01" and father "Aceros". Without "("
			// or ")" a Substring call gets length -1 and throws ArgumentOutOfRangeException.
			string subFamily = padre.Substring(padre.IndexOf("(", System.StringComparison.Ordinal) + 1);
			subFamily = subFamily.Substring(0, subFamily.IndexOf(")", System.StringComparison.Ordinal));
			string father = padre.Substring(0, padre.IndexOf("(", System.StringComparison.Ordinal)).Trim();
			// Matches on the parent's Descripcion, not its Clave, and only when that parent is
			// top-level.
			return context.OfType<Familia>().Where(f => f.Clave == subFamily && f.Padre.Descripcion == father && f.Padre.Padre == null).List();
		}

		public static void DeleteFamilyInResources(ProjectDataContext context, Familia familia)
		{
			// For a subfamily with parent "Aceros" and Clave "01" this gives "Aceros (01)". A
			// top-level family gives null, which selects the first branch in QuitarFamilia.
			string padre = familia.Padre != null ? string.Concat(familia.Padre.Descripcion, " ", "(", familia.Clave, ")") : null;

			// Only the listed TipoRecurso values pick an entity type. Any other value leaves all
			// resources untouched.
			switch (familia.TipoRecurso)
			{
				case TipoRecurso.Auxiliar:
					QuitarFamilia(context.QueryOver<Auxiliar>(), familia, padre);
					break;
				case TipoRecurso.Contrato:
					QuitarFamilia(context.QueryOver<Contrato>(), familia, padre);
					break;
				case TipoRecurso.CargoFijo:
					QuitarFamilia(context.QueryOver<CargoFijo>(), familia, padre);
					break;
				case TipoRecurso.Concepto:
					QuitarFamilia(context.QueryOver<Concepto>(), familia, padre);
					break;
				case TipoRecurso.Equipo:
					QuitarFamilia(context.QueryOver<EquipoPrimario>(), familia, padre);
					break;
				case TipoRecurso.Herramienta:
					QuitarFamilia(context.QueryOver<Herramienta>(), familia, padre);
					break;
				case TipoRecurso.Material:
					QuitarFamilia(context.QueryOver<Material>(), familia, padre);
					break;
				case TipoRecurso.ManoDeObra:
					QuitarFamilia(context.QueryOver<ManoDeObra>(), familia, padre);
					break;
				case TipoRecurso.MO:
					QuitarFamilia(context.QueryOver<MOConMaterial>(), familia, padre);
					break;
			}
		}

		/// <summary>
		/// Adds a restriction to the given query and sets Familia to null on every matching
		/// resource. The first branch matches through the Familia reference and the second through
		/// the FamiliaId column, both against familia.ContieneEntityId.
		/// </summary>
		private static void QuitarFamilia<T>(IQueryOver<T, T> query, Familia familia, string padre) where T : Insumo
		{
			if (String.IsNullOrEmpty(padre))
			{
				query.Where(a => a.Familia.ContieneEntityId == familia.ContieneEntityId);
				foreach (var insumoFamilia in query.List())
				{
					insumoFamilia.Familia = null;
				}
			}
			else
			{
				query.Where(x => x.FamiliaId == familia.ContieneEntityId);
				var conceptoFamiliaList = query.List();
				foreach (var conceptoFamilia in conceptoFamiliaList)
				{
					conceptoFamilia.Familia = null;
				}
			}
		}

		public static void DeleteFamily(ProjectDataContext context, Familia familia)
		{
			if (familia.Padre == null)//Es FAMILIA Padre
			{
				var cl = new SubFamilyKeys {claveFamilia = familia.Clave};
				// Counts subfamilies by the parent's Clave. One child is enough to block the
				// delete.
				int countResult = context.OfType<Familia>().Where(f => f.Padre != null && f.Padre.Clave == cl.claveFamilia).RowCount();
				if (countResult == 0)
				{
					DeleteFamilyInResources(context, familia);
					context.Delete(familia);
				}
				else
					throw new Opus.Core.ExceptionConReferenciasExternas(JalreRex.Data.OpusErrorResources.FamiliaNoPuedeBorrarHijosAsignados);
			}
			else
			{
				// Looks up an Insumo whose EntityId equals the family's ContieneEntityId. If none
				// is found, nothing is deleted and no exception is thrown.
				var familiaTemp = (from s in context.OfType<Insumo>()
								   where s.EntityId == familia.ContieneEntityId
								   select s).FirstOrDefault();

				if (familiaTemp != null)
				{
					var cl2 = new SubFamilyKeys { claveSubFamilia = familia.Clave };
					// Counts resources whose Familia has the found Insumo's FamiliaId and this
					// subfamily's Clave. A count above zero blocks the delete.
					int countResult = context.OfType<Insumo>().Where(s => s.Familia.EntityId == familiaTemp.FamiliaId && s.Familia.Clave == cl2.claveSubFamilia).RowCount();
					if (countResult == 0)
					{
						DeleteFamilyInResources(context, familia);
						context.Delete(familia);
					}
					else
						throw new Opus.Core.ExceptionConReferenciasExternas(JalreRex.Data.OpusErrorResources.FamiliaNoPuedeBorrarHijosAsignados);
				}
			}
		}

		/// <summary>
		/// Holds the key values that the query lambdas above read.
		/// </summary>
		private sealed class SubFamilyKeys
		{
			public string claveFamilia;
			public string claveSubFamilia;
		}
	}
}
