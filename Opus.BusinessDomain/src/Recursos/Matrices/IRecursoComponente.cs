/*
 * Contract for one entry of a MatrizDeRecursos, tying a Recurso to a position Indice. Cantidad,
 * Rendimiento, NoElementos and Largo are read-only; Largo is set from an expression through
 * EstablecerLargo, and CalculaTotales takes a RecalculoInfo and a recalcularHijos flag.
 */
namespace Opus.BusinessDomain.Recursos.Matrices
{
    public interface IRecursoComponente
    {
        int Oid { get; set; }

        MatrizDeRecursos Matriz { get; set; }

        int Indice { get; set; }

        Recurso Recurso { get; set; }

        string Largo { get; }

        decimal Cantidad { get; }

        decimal Rendimiento { get; }

        decimal NoElementos { get; }
        
        bool DefineRendimientoActividad { get; set; }
        bool ExcluirDelCalculoDePorcentajes { get; set; }

        decimal Total { get; set; }
        decimal TotalMonedaNacional { get; set; }
        decimal TotalMonedaExtranjera { get; set; }
        decimal Costo { get; set; }

        decimal PorcentajeParticipacion { get; }

        void CalculaTotales(RecalculoInfo recalculoInfo, bool recalcularHijos);

        void EstablecerLargo(string expresion);
    }
}
