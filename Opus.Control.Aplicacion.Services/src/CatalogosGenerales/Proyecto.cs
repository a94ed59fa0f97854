/*
 * Data contracts that carry a project and its settings as one serializable object graph.
 * ProyectoCatalogo holds the project-level text and numeric fields and nests an address plus
 * calculation, labor, date and recalculation settings. Each nested object is null unless assigned.
 */
using System.Runtime.Serialization;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
    [DataContract]
    public class ProyectoCatalogo
    {
        [DataMember]
        public string Autor { get; set; }

        [DataMember]
        public string Clave { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string MascaraEdc { get; set; }

        [DataMember]
        public string MascaraEdo { get; set; }

        [DataMember]
        public string Nombre { get; set; }

        [DataMember]
        public string DocCad { get; set; }

        [DataMember]
        public string DocCadOriginal { get; set; }

        [DataMember]
        public DireccionCatalogo Direccion { get; set; }

        [DataMember]
        public decimal Fsi { get; set; }

        [DataMember]
        public ConfiguracionCalculosCatalogo Calculos { get; set; }

        [DataMember]
        public ConfiguracionManoObraCatalogo ManoObra { get; set; }

        [DataMember]
        public ConfiguracionFechasCatalogo Fechas { get; set; }

        [DataMember]
        public ConfiguracionRecalculoCatalogo Recalculo { get; set; }

        /// <summary>
        /// Kept as a plain int rather than an enum, so any numeric value serializes without range
        /// checks.
        /// </summary>
        [DataMember]
        public int TipoMovimientoBodega { get; set; }

        /// <summary>
        /// Same as TipoMovimientoBodega: a raw int with no validation on either side of
        /// serialization.
        /// </summary>
        [DataMember]
        public int TipoCostoSalidaBodega { get; set; }
    }

    [DataContract]
    public class DireccionCatalogo
    {
        [DataMember]
        public string Calle { get; set; }

        [DataMember]
        public string Colonia { get; set; }

        [DataMember]
        public string Cp { get; set; }

        [DataMember]
        public string Pais { get; set; }

        [DataMember]
        public string Estado { get; set; }

        [DataMember]
        public string Municipio { get; set; }
    }

    [DataContract]
    public class ConfiguracionCalculosCatalogo
    {
        [DataMember]
        public int CantidadesEnMatrices { get; set; }

        [DataMember]
        public int CantidadesEnPlanDeEjecucion { get; set; }

        [DataMember]
        public int Costos { get; set; }

        [DataMember]
        public string NombreImpuesto { get; set; }

        [DataMember]
        public int OtrasCantidades { get; set; }

        [DataMember]
        public decimal PorcentajeImpuesto { get; set; }

        [DataMember]
        public string SimboloDeMoneda { get; set; }

        [DataMember]
        public int Porcentajes { get; set; }

        /// <summary>
        /// Defaults to true for instances created with new. DataContractSerializer does not run
        /// constructors or initializers when deserializing, so a payload that lacks this member
        /// yields false.
        /// </summary>
        [DataMember]
        public bool CantidadesEnAgrupadores { get; set; } = true;
    }
}
