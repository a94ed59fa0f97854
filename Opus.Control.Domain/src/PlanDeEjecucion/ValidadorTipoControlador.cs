/*
 * Maps controller and view names to the kind of resource they show. Matching is exact and
 * case-sensitive against fixed strings, and several names lead to each TipoRecurso. Names that are
 * not recognised, and the generic multi-resource names, all give TipoRecurso.Desconocido.
 * IsResourcesControllerValid turns that mapping into a yes or no answer.
 */
using JalreRex.Domain;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    public static class ValidadorTipoControlador
    {
        public static bool IsResourcesControllerValid(string sNameController)
        {
            // True only for names mapped to a specific resource type; generic and unknown names
            // give false.
            return GetTypeResourceByController(sNameController) != TipoRecurso.Desconocido;
        }

        public static TipoRecurso GetTypeResourceByController(string sNameController)
        {
            // A null name matches no case and falls through to Desconocido without throwing.
            switch (sNameController)
            {
                case "manoDeObraDrillDownController":
                case "recursosManoDeObraController":
                case "vistaRecursoManoDeObraDrillDown":
                case "tareasManoDeObraDrillDownController":
                    return TipoRecurso.Mano;
                case "materialesDrillDownController":
                case "tareasMaterialesDrillDownController":
                case "vistaRecursoMaterialesDrillDown":
                case "recursosMaterialesController":
                    return TipoRecurso.Material;
                case "equiposDrillDownController":
                case "recursosEquiposController":
                case "vistaRecursoEquiposDrillDown":
                case "tareasEquiposDrillDownController":
                // Names of the form contrato…DrillDownController appear only for equipment,
                // freight and subcontracted work.
                case "contratoEquiposDrillDownController":
                    return TipoRecurso.Equipo;
                case "fletesDrillDownController":
                case "contratoFletesDrillDownController":
                case "recursosFletesController":
                case "vistaRecursoFletesDrillDown":
                case "tareasFletesDrillDownController":
                    return TipoRecurso.Flete;
                case "subcontratosDrillDownController":
                case "recursosSubcontratosController":
                // contratoTrabajosDrillDownController maps to Subcontrato even though its name
                // does not contain that word.
                case "contratoTrabajosDrillDownController":
                case "vistaRecursoSubcontratosDrillDown":
                case "tareasSubContratosDrillDownController":
                    return TipoRecurso.Subcontrato;
                case "matricesDrillDownController":
                case "recursosMatricesController":
                case "vistaRecursoMatricesDrillDown":
                case "tareasMatricesDrillDownController":
                    return TipoRecurso.Matriz;
                case "vistaConceptosDrillDown":
                case "tareasConceptosDrillDownController":
                    return TipoRecurso.Concepto;
                // Names for task-progress views map to AvanceTarea rather than to a resource
                // group.
                case "avanceTareaDrillDownView":
                case "vistaAvanceTareaDrillDown":
                    return TipoRecurso.AvanceTarea;
                //+ equivalencia de todos los controllers que no son de drill down con la multiplicidad de recursos
                case "recursosController":
                case "vistaRecursosDrillDownController":
                case "recursosDrillDownController":
                case "tareasDrillDownController":
                    // Listing these names makes no difference to the result, since any name not
                    // listed also reaches Desconocido below.
                    return TipoRecurso.Desconocido;
                    //- equivalencia de todos los controllers que no son de drill down con la multiplicidad de recursos
            }
            // Any name not listed above, including a name that differs only in letter case, ends
            // here.
            return TipoRecurso.Desconocido;
        }
    }
}
