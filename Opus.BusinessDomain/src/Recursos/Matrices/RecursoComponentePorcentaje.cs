/*
 * Computes costs for a matrix component whose resource is a percentage by asking the owning matrix
 * for totals. RecursoComponente creates it lazily and calls the three cost methods from
 * CalculaCostoComponente, storing the results as its general and per-currency costs. The
 * percentage itself lives in the component's Cantidad, not here. Each cost method first maps the
 * resource's unit type to the resource type that the percentage applies to.
 */
namespace Opus.BusinessDomain.Recursos.Matrices
{
    public class RecursoComponentePorcentaje
    {
        private readonly RecursoComponente componente;

        public RecursoComponentePorcentaje(RecursoComponente componente)
        {
            this.componente = componente;
        }

        public virtual decimal Porcentaje
        {
            get
            {
                // The percentage is the component's Cantidad. Setting it writes ExpresionCantidad,
                // which re-evaluates the text and gives zero when no expression evaluator is
                // resolved.
                return componente.Cantidad;
            }
            set { componente.ExpresionCantidad = value.ToString(); }
        }
        public virtual decimal CalculaCosto(RecalculoInfo recalculoInfo)
        {
            TipoDeRecurso tipo = ObtenerTipoDeRecursoParaPorcentaje();
            // Needs the component's Matriz and Recurso to be set, and passes the component's own
            // resource type along with the target type.
            return componente.Matriz.CalculaTotalPorTipoDeRecurso(componente.Recurso.Tipo, tipo, true, recalculoInfo);
        }

        public virtual decimal CalculaCostoMn(RecalculoInfo recalculoInfo)
        {
            TipoDeRecurso tipo = ObtenerTipoDeRecursoParaPorcentaje();
            return componente.Matriz.CalculaTotalMnPorTipoDeRecurso(componente.Recurso.Tipo, tipo, true, recalculoInfo);
        }

        public virtual decimal CalculaCostoMe(RecalculoInfo recalculoInfo)
        {
            TipoDeRecurso tipo = ObtenerTipoDeRecursoParaPorcentaje();
            return componente.Matriz.CalculaTotalMePorTipoDeRecurso(componente.Recurso.Tipo, tipo, true, recalculoInfo);
        }

        public virtual TipoDeRecurso ObtenerTipoDeRecursoParaPorcentaje()
        {
            switch (componente.Recurso.Unidad.Tipo)
            {
                case (TipoUnidadMedida.PorcentajeDeMaterial):
                    return TipoDeRecurso.Material;
                case (TipoUnidadMedida.PorcentajeDeManoDeObra):
                    return TipoDeRecurso.ManoDeObra;
                case (TipoUnidadMedida.PorcentajeDeEquipo):
                    return TipoDeRecurso.Equipo;
                case (TipoUnidadMedida.PorcentajeDeHerramienta):
                    return TipoDeRecurso.Herramienta;
                case (TipoUnidadMedida.PorcentajeDeTrabajo):
                    return TipoDeRecurso.Contrato;
                case (TipoUnidadMedida.PorcentajeDeFlete):
                    return TipoDeRecurso.Flete;
                case (TipoUnidadMedida.PorcentajeDeMatriz):
                    return TipoDeRecurso.Concepto;
                case (TipoUnidadMedida.PorcentajeDeAuxiliares):
                    return TipoDeRecurso.Auxiliar;
            }
            // Any unit type not listed above, including non-percentage units, falls back to
            // Ninguno.
            return TipoDeRecurso.Ninguno;
        }
    }
}
