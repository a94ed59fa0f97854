/*
 * Maps each resource type to a list of the component types that may sit under it. The lists go
 * from narrow to wide: the EquipoCostoHorario entry allows only material and labour, and the
 * Concepto entry allows every listed type, including Concepto itself. Both EsSatisfechoPor
 * overloads ignore their arguments, so the outcome never depends on the types passed in.
 */
using System;
using System.Collections.Generic;

namespace Opus.BusinessDomain.Recursos.Matrices {
	[Obsolete("No utilizar esta clase")]
	public static class MatrizDeRecursoTipoComponenteSpecification {
		/// <summary>
		/// Shared by reference among the Material, ManoDeObra, Herramienta and Contrato entries, so
		/// a change to this list affects all four.
		/// </summary>
		private static readonly IList<TipoDeRecurso> TiposParaBasicos = 
			new List<TipoDeRecurso>() { TipoDeRecurso.Material
			, TipoDeRecurso.ManoDeObra
			, TipoDeRecurso.Herramienta
			, TipoDeRecurso.Equipo
			, TipoDeRecurso.EquipoCostoHorario
			, TipoDeRecurso.Flete
			, TipoDeRecurso.Contrato
			};

		/// <summary>
		/// Same as the basic list without Flete and Contrato.
		/// </summary>
		private static readonly IList<TipoDeRecurso> TiposParaEquipo =
			new List<TipoDeRecurso>() { TipoDeRecurso.Material
			, TipoDeRecurso.ManoDeObra
			, TipoDeRecurso.Herramienta
			, TipoDeRecurso.Equipo
			, TipoDeRecurso.EquipoCostoHorario
			};

		/// <summary>
		/// The narrowest list: material and labour only.
		/// </summary>
		private static readonly IList<TipoDeRecurso> TiposParaCostoHorario =
			new List<TipoDeRecurso>() { TipoDeRecurso.Material
			, TipoDeRecurso.ManoDeObra
			};

		/// <summary>
		/// The basic list without Contrato.
		/// </summary>
		private static readonly IList<TipoDeRecurso> TiposParaFlete =
			new List<TipoDeRecurso>() { TipoDeRecurso.Material
			, TipoDeRecurso.ManoDeObra
			, TipoDeRecurso.Herramienta
			, TipoDeRecurso.Equipo
			, TipoDeRecurso.EquipoCostoHorario
			, TipoDeRecurso.Flete
			};

		/// <summary>
		/// The basic list plus Auxiliar.
		/// </summary>
		private static readonly IList<TipoDeRecurso> TiposParaAuxiliar =
			new List<TipoDeRecurso>() { TipoDeRecurso.Material
			, TipoDeRecurso.ManoDeObra
			, TipoDeRecurso.Herramienta
			, TipoDeRecurso.Equipo
			, TipoDeRecurso.EquipoCostoHorario
			, TipoDeRecurso.Flete
			, TipoDeRecurso.Contrato
			, TipoDeRecurso.Auxiliar
			};

		/// <summary>
		/// The Auxiliar list plus Concepto.
		/// </summary>
		private static readonly IList<TipoDeRecurso> TiposParaMatriz =
			new List<TipoDeRecurso>() { TipoDeRecurso.Material
			, TipoDeRecurso.ManoDeObra
			, TipoDeRecurso.Herramienta
			, TipoDeRecurso.Equipo
			, TipoDeRecurso.EquipoCostoHorario
			, TipoDeRecurso.Flete
			, TipoDeRecurso.Contrato
			, TipoDeRecurso.Auxiliar
			, TipoDeRecurso.Concepto // Recurso compuesto
			};

		/// <summary>
		/// Static initializers run in textual order, so the lists must be declared above this
		/// dictionary; otherwise it would capture null references.
		/// </summary>
		private static readonly IDictionary<TipoDeRecurso, IList<TipoDeRecurso>> ComposicionesValidas = new Dictionary<TipoDeRecurso, IList<TipoDeRecurso>>
			{ 
				{ TipoDeRecurso.Material, TiposParaBasicos }
				, { TipoDeRecurso.ManoDeObra, TiposParaBasicos }
				, { TipoDeRecurso.Herramienta, TiposParaBasicos }
				, { TipoDeRecurso.Equipo, TiposParaEquipo }
				, { TipoDeRecurso.EquipoCostoHorario, TiposParaCostoHorario }
				, { TipoDeRecurso.Flete, TiposParaFlete }
				, { TipoDeRecurso.Contrato, TiposParaBasicos }
				, { TipoDeRecurso.Auxiliar, TiposParaAuxiliar }
				, { TipoDeRecurso.Concepto, TiposParaMatriz }
			};

		/// <summary>
		/// Inspects neither argument, so null inputs are accepted as well.
		/// </summary>
		[Obsolete("Quitar llamadas a este método. Regresa siempre verdadero")]
		public static bool EsSatisfechoPor(IRecurso recursoDesglosable, RecursoComponente componente) {
			return true;
		}

		/// <summary>
		/// Both types are ignored; every pairing passes, including a type paired with itself.
		/// </summary>
		[Obsolete("Quitar llamadas a este método. Regresa siempre verdadero")]
		public static bool EsSatisfechoPor(TipoDeRecurso tipoDelAnalisis, TipoDeRecurso tipoDelComponente) {
			return true;
		}
	}
}
