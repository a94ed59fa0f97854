/*
 * Flag set of resource kinds in which each member is a distinct bit, so kinds combine with bitwise
 * OR.
 */
using System;
using System.Runtime.CompilerServices;

namespace Opus.BusinessComponents.AjusteDePrecio
{
	[Flags]
	public enum TipoRecursoAjuste
	{
		Ninguno = 0,
		Material = 1,
		ManoDeObra = 2,
		Equipo = 4,
		Herramienta = 8,
		Auxiliar = 16,
		Concepto = 32,
		Flete = 64,
		Subcontrato = 128,
		Todos = 255
	}
}
