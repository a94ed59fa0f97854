/*
 * Checks that adding a component to a matrix creates no circular reference. The check fails when
 * the matrix has no parent resource, or when the parent's Clave turns up in the depth lookup over
 * the component resource's own matrix. EsSatisfechoPor applies this only to compound resources or
 * EquipoCostoHorario, and it also rejects a component whose Clave equals the parent's. EsValido
 * applies the lookup to any resource.
 */
namespace Opus.BusinessDomain.Recursos.Matrices
{
	public class RecursoComponenteReferenciaCircularSpecification
	{
		public bool EsSatisfechoPor(IRecursoComponente componente)
		{
			// A component with no resource cannot form a cycle, so it passes.
			if (componente.Recurso == null) return true;
			// Simple resources pass without a lookup unless they are EquipoCostoHorario, which is
			// always searched.
			if (componente.Recurso.Composicion != ComposicionDeRecurso.Compuesto && componente.Recurso.Tipo != TipoDeRecurso.EquipoCostoHorario) return true;
			
			var recursoPadre = componente.Matriz.RecursoPadre;
			if (recursoPadre == null) return false;
			if(componente.Recurso.Clave == recursoPadre.Clave) return false;
			
			var recurso = componente.Recurso;
			if(recurso != null) {
				return recurso.Matriz.BuscaComponenteAProfundidad(recursoPadre.Clave) == null;
			}

			return true;
		}

		/// <summary>
		/// Unlike EsSatisfechoPor, this applies no type filter and no direct Clave comparison, and
		/// relies only on the depth lookup.
		/// </summary>
		public bool EsValido(IRecursoComponente componente)
		{
			if (componente.Recurso == null) return true;

			var recursoPadre = componente.Matriz.RecursoPadre;
			var recurso = componente.Recurso;

			if (recursoPadre == null) return false;
			if (recurso != null) {
				return recurso.Matriz.BuscaComponenteAProfundidad(recursoPadre.Clave) == null;
			}
			return true;
		}
	}
}
