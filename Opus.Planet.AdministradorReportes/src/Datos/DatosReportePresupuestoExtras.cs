/*
 * A plain data holder for a report: it computes nothing and only stores decimal figures set by
 * other code. Almost every concept appears three times, as a plain property and as Mn and Me
 * variants, while the overall Total pairs with TotalMonedaNacional and TotalMonedaExtranjera
 * instead. The class does not keep the three values of a group consistent, so whoever fills it
 * must, and any figure left unset reads as zero.
 */
using Jalrerex.Commons.Data.Atributos;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReportePresupuestoExtras
    {
        public decimal Total { get; set; }
        public decimal TotalMonedaNacional { get; set; }
        public decimal TotalMonedaExtranjera { get; set; }
        public decimal TotalExtra { get; set; }
        public decimal TotalExtraMn { get; set; }
        public decimal TotalExtraMe { get; set; }
        public decimal TotalCostoDirecto { get; set; }
        public decimal TotalCostoDirectoMn { get; set; }
        public decimal TotalCostoDirectoMe { get; set; }
        public decimal TotalDeAuxiliares { get; set; }
        public decimal TotalDeAuxiliaresMn { get; set; }
        public decimal TotalDeAuxiliaresMe { get; set; }
        public decimal TotalDeContratos { get; set; }
        public decimal TotalDeContratosMn { get; set; }
        public decimal TotalDeContratosMe { get; set; }
        public decimal TotalDeEquipo { get; set; }
        public decimal TotalDeEquipoMn { get; set; }
        public decimal TotalDeEquipoMe { get; set; }
        public decimal TotalDeFletes { get; set; }
        public decimal TotalDeFletesMn { get; set; }
        public decimal TotalDeFletesMe { get; set; }
        public decimal TotalDeHerramienta { get; set; }
        public decimal TotalDeHerramientaMn { get; set; }
        public decimal TotalDeHerramientaMe { get; set; }
        public decimal TotalDeManoDeObra { get; set; }
        public decimal TotalDeManoDeObraMn { get; set; }
        public decimal TotalDeManoDeObraMe { get; set; }
        public decimal TotalDeMaterial { get; set; }
        public decimal TotalDeMaterialMn { get; set; }
        public decimal TotalDeMaterialMe { get; set; }
        public decimal TotalDeMatrices { get; set; }
        public decimal TotalDeMatricesMn { get; set; }
        public decimal TotalDeMatricesMe { get; set; }
        /// <summary>
        /// From here down every property carries Reportable(false), while the totals above carry no
        /// attribute. A new property must go into the matching group and be given or denied the
        /// attribute to match.
        /// </summary>
        [Reportable(false)]
        public decimal SubtotalConSobrecostos { get; set; }
        [Reportable(false)]
        public decimal SubtotalConSobrecostosMn { get; set; }
        [Reportable(false)]
        public decimal SubtotalConSobrecostosMe { get; set; }
        [Reportable(false)]
        public decimal ImporteMateriales { get; set; }
        [Reportable(false)]
        public decimal ImporteMaterialesMn { get; set; }
        [Reportable(false)]
        public decimal ImporteMaterialesMe { get; set; }
        [Reportable(false)]
        public decimal ImporteImpuesto { get; set; }
        /// <summary>
        /// The Impuesto and Presupuesto variants end in upper-case MN and ME, unlike the other
        /// groups, so code that looks these up by name must use this exact spelling.
        /// </summary>
        [Reportable(false)]
        public decimal ImporteImpuestoMN { get; set; }
        [Reportable(false)]
        public decimal ImporteImpuestoME { get; set; }
        [Reportable(false)]
        public decimal TotalPresupuesto { get; set; }
        [Reportable(false)]
        public decimal TotalPresupuestoMN { get; set; }
        [Reportable(false)]
        public decimal TotalPresupuestoME { get; set; }
    }
}
