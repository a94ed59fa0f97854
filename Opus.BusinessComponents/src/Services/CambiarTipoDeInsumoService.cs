using System;
using System.Collections.Generic;
using System.Linq;
using Jalrerex.Windows.ProjectSession;
using JalreRex.Windows.ProjectContext;
using NHibernate;
using NHibernate.Linq;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;

namespace Opus.BusinessComponents.Services
{
    /// <summary>
    /// Servicio que sirve para cambiar el tipo de un insumo, desde un tipo de recurso hasta otro. Esto ha sido separado de NHRecursoRepository para evitar
    /// código con complejidad ciclomática > 15, y en vez, colocar reglas separadas para cada tipo de recurso que se exija cambiar.
    /// 
    /// Esta clase se debe cambiar cuando se introduzcan nuevos tipos de recursos, o cuando haya nuevas validaciones sobre cambiar tipos de recursos,
    /// o cuando haya cambios en la representación de recursos en la base de datos.
    /// </summary>
    public static class CambiarTipoDeInsumoService
    {
        /// <summary>
        /// Changes the type inside the project context with no validation of its own; the private
        /// rule checks below are not called from here, so a caller that needs them must apply them
        /// first.
        /// </summary>
        public static void Ejecutar(Recurso insumoBase, TipoDeRecurso nuevoTipo, IProjectContext unContexto)
        {
            // The lambda has to return a value for Do, so the 0 carries no meaning.
            unContexto.Do((sesion) =>
            {
                // Marked as changed before the new type is assigned, so the change is tracked for
                // the same unit of work.
                insumoBase.MarcarComoCambiado();
                insumoBase.Tipo = nuevoTipo;
                return 0;
            });
        }

        /// <summary>
        /// True when at least one budget row that is not deleted points at this concept's resource;
        /// deleted rows do not count.
        /// </summary>
        private static bool TipoConceptoSeUsaEnPresupuesto(RecursoConcepto matriz, IProjectContext unContexto)
        {
            return unContexto.DoWithResult((sesion) =>
            sesion.Query<RenglonPresupuesto>()
                    .Where(r => !r.Eliminado && r.InsumoOid == matriz.OidInsumo).Count() > 0
            );
        }

        /// <summary>
        /// Only a target type "SIN" is restricted. It is invalid when any live component of the
        /// concept has one of the listed types; every other target type returns false.
        /// </summary>
        private static bool TipoConceptoNoValidoEnComposicion(Recurso insumo, TipoDeRecurso nuevoTipo, IProjectContext unContexto)
        {
            switch (nuevoTipo.Clave)
            {
                case "SIN":
                    var insumosSinValidos = new List<string>() { "MAQ", "MO", "EQE", "MAE", "IMI", "ENE", "IMP", "IME" };
                    // The components are loaded into memory first, so the Contains check over the
                    // local list runs in LINQ to Objects and not inside the query.
                    var componentesDeConcepto = unContexto.DoWithResult(sesion => sesion.Query<RecursoComponente>()
                        .Where(c => c.ConceptoOid == insumo.Oid && !c.Eliminado)
                        .ToList());
                    return componentesDeConcepto.FirstOrDefault(c => insumosSinValidos.Contains(c.Insumo.Tipo.Clave)) != null;
                default:
                    return false;
            }
        }

        /// <summary>
        /// método que establece las reglas del cambio de tipo respecto a los subtipos de insumo normales, es decir,
        /// si un insumo puede cambiar su tipo para ser MAQuinaria, o Mano de Obra, o Subcontrato, pero si un insumo no oficial,
        /// como son MAM, MOE, o SUPE, no puede cambiar su tipo.
        /// </summary>
        /// <param name="insumo">El insumo a checar si es válido o no.</param>
        /// <param name="nuevoTipo">El tipo del cual se desea que este insumo cambie a.</param>
        /// <param name="unContexto">El contexto del proyecto actual.</param>
        private static bool TipoAuxiliarNoValidoEnComposicion(Recurso insumo, TipoDeRecurso nuevoTipo, IProjectContext unContexto)
        {
            // Only resources that are now "MAQ", "MO" or "SUB" are checked. Any other current type
            // always returns false.
            switch (insumo.Tipo.Clave)
            {
                case "MAQ":
                case "MO":
                case "SUB":
                    // True when a live component that uses this resource has a type whose key
                    // differs from the requested one.
                    if (unContexto.DoWithResult(sesion => sesion.Query<RecursoComponente>()
                        .Where(c => c.InsumoOid == insumo.Oid && c.Insumo.Tipo.Clave != nuevoTipo.Clave && !c.Eliminado)
                        .Count()) > 0)
                        return true;
                    else break;
            }
            return false;
        }

        /// <summary>
        /// True when a resource that is now "MAQ", "MO" or "SUB" has a live concept entry whose
        /// resource type is "CO".
        /// </summary>
        private static bool TipoRompeReglasDeComposicion(Recurso insumo, TipoDeRecurso nuevoTipo, IProjectContext unContexto)
        {
            switch (insumo.Tipo.Clave)
            {
                case "MAQ": case "MO": case "SUB":
                    if (unContexto.DoWithResult(
                        session =>
                            session.Query<RecursoConcepto>()
                                .Where(c => c.Insumo.Tipo.Clave == "CO" && c.InsumoOid == insumo.Oid && !c.Eliminado)
                                .Count()) > 0)
                        return true;
                    else break;
            }
            return false;
        }
    }
}
