/*
 * Contract for a resource built on IInsumo: identity, classification, a MatrizDeRecursos, six
 * Indice values and costs. CostoBase, CostoMonedaNacional and CostoMonedaExtranjera have no setter
 * here, so through this interface they change only via the three Establecer methods, each taking a
 * RecalculoInfo; RecalculaCostos also takes a recalcularHijos flag.
 */
using System;

namespace Opus.BusinessDomain.Recursos
{
    /// <summary>
    /// Describes un recurso
    /// </summary>
    public interface IRecurso : IInsumo
    {
        int Oid { get; set; }
        string Descripcion { get; set; }
        ComposicionDeRecurso Composicion { get; set; }
        Matrices.MatrizDeRecursos Matriz { get; set; }
        FamiliaDeIndices FamiliaDeIndices { get; set; }
        string Familia { get; set; }
        string Subfamilia { get; set; }
        int IndiceTotal { get; set; }
        DateTime UltimaActualizacion { get; set; }
        UnidadMedida Unidad { get; set; }
        NaturalezaDeRecurso Naturaleza { get; set; }
        decimal Peso { get; set; }

        bool EsIndivisible { get; set; }

        bool MarcaAjuste { get; set; }

        bool EsPorcentaje { get; }

        decimal CostoBase { get; }

        decimal CostoMonedaNacional { get; }

        decimal CostoMonedaExtranjera { get; }

        decimal CostoUnitario { get; set; }

        decimal CostoUnitarioMn { get; }

        decimal CostoUnitarioMe { get; }

        string FormulaDeCostoUnitarioMn { get; set; }

        string FormulaDeCostoUnitarioMe { get; set; }        

        decimal Indice1 { get; set; }

        decimal Indice2 { get; set; }

        decimal Indice3 { get; set; }

        decimal Indice4 { get; set; }

        decimal Indice5 { get; set; }

        decimal Indice6 { get; set; }

        /// <summary>
        /// IndiceDeContrato alone is nullable, so callers must handle a missing value, unlike
        /// Indice1 to Indice6.
        /// </summary>
        decimal? IndiceDeContrato { get; set; }

        string Comentarios { get; set; }

        string UrlPaginaWeb { get; set; }

        string Urlimagen { get; set; }        

        void EstablecerCostoBase(decimal monto, RecalculoInfo recalculoInfo);
        void EstablecerCostoBaseMonedaNacional(decimal monto, RecalculoInfo recalculoInfo);
        void EstablecerCostoBaseMonedaExtranjera(decimal monto, RecalculoInfo recalculoInfo);
        void RecalculaCostos(RecalculoInfo recalculoInfo, bool recalcularHijos);
        /// <summary>
        /// new hides an Equals member inherited into this interface, so calls made through an
        /// IRecurso reference bind to this declaration.
        /// </summary>
        new bool Equals(object obj);
    }
}
