/*
 * Holds message templates for the work-schedule importer and the distribution services, and
 * one-letter suffixes for link delays. The templates are composite format strings for
 * string.Format. In them {0} is the activity, and the group is {1}, or {2} when a component is
 * also named.
 */
namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services
{
    /// <summary>
    /// Mensajes del programa de obra y sufijos de los aplazamientos de los vínculos.
    /// </summary>
    public static class PresentationMessage
    {
        public const string IMPORTADOR_TRABAJOATIEMPO_SIN_CANTIDAD_DE_CONCEPTO = "La actividad {0} del agrupador {1} no tiene cantidad.";
        public const string IMPORTADOR_TRABAJOATIEMPO_SIN_RECURSOS = "La actividad {0} del agrupador {1} no tiene un insumo que defina su rendimiento.";
        public const string IMPORTADOR_TRABAJOATIEMPO_DEMASIADOS_RECURSOS_RENDIMIENTO = "La actividad {0} del agrupador {1} contiene más de un insumo que define el rendimiento.";
        /// <summary>
        /// The argument order differs from the templates above it: the component is {1} and the
        /// group is {2}, so callers pass three arguments in that order.
        /// </summary>
        public const string IMPORTADOR_TRABAJOATIEMPO_RECURSOS_RENDIMIENTO_CERO = "En la actividad {0} del agrupador {2}, el componente {1} que define el rendimiento tiene rendimiento cero.";
        public const string IMPORTADOR_TRABAJOATIEMPO_RECURSOS_SIN_UNIDADES = "En la actividad {0} del agrupador {2}, el componente {1} que define el rendimiento no contiene una unidad de tiempo.";
        public const string IMPORTADOR_TRABAJOATIEMPO_RENGLON_RENDIMIENTO_CERO = "La actividad {0} del agrupador {2} tiene rendimiento cero con el componente {1}.";
        public const string IMPORTADOR_TRABAJOATIEMPO_RENGLON_CON_INSUMO_INVALIDO = "En la actividad {0} del agrupador {2}, el componente {1} que define el rendimiento no es del tipo correcto.";
        /// <summary>
        /// Reports that 0 executing units was replaced with 1; only the activity and the group are
        /// formatted.
        /// </summary>
        public const string IMPORTADOR_TRABAJOATIEMPO_RENGLON_CON_UNIDADES_EJECUTORAS = "La actividad {0} del agrupador {1} tenía 0 unidades ejecutoras. Se le asignó 1.";
        /// <summary>
        /// Has no placeholders, so it is shown as it stands.
        /// </summary>
        public const string SERVICIOS_MODIFICACION_DISTRIBUCIONES_INVALIDA_EN_AGRUPADORES = "Las distribuciones sólo se modifican en actividades, no en agrupadores.";

        /// <summary>
        /// Each kind of delay has its own single lowercase letter: monthly, fortnightly, weekly,
        /// absolute and undefined, as named.
        /// </summary>
        public const string SUFIJO_APLAZAMIENTO_MENSUAL = "m";
        public const string SUFIJO_APLAZAMIENTO_QUINCENAL = "q";
        public const string SUFIJO_APLAZAMIENTO_SEMANAL = "s";
        public const string SUFIJO_APLAZAMIENTO_ABSOLUTO = "d";
        public const string SUFIJO_APLAZAMIENTO_INDEFINIDO = "c";
    }
}
