/*
 * Copies the unit-price analysis report settings out of a print-options dialog into one object.
 * The string constants name the dialog options. The single constructor reads them in groups: print
 * range, tax and amount in words, yields and special columns, presentation values, breakdown
 * flags, sobrecosto display flags, and consolidation. Most values go into properties inherited
 * from OpcionesReporteTipoFicha; only the range and the two consolidation settings live in fields
 * declared here.
 */
using JalreRex.Commons;
using Jalrerex.Commons;
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Commons;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessComponents;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    public class OpcionesReporteAnalisisPU : OpcionesReporteTipoFicha
    {
        /// <summary>
        /// This key has the same text as the auxiliary-analysis range key, so both reports read the
        /// dialog option stored under that name.
        /// </summary>
        public const string OPCAPURANGODEIMPRESION = "RangoDeImpresion";
        public const string OPCAPUCLAVEINICIAL = "ClaveInicial";
        public const string OPCAPUCLAVEFINAL = "ClaveFinal";
        public const string OPCAPUIMPRIMIRIMPUESTO = "ImprimirImpuesto";
        public const string OPCAPUIMPUESTO = "Impuesto";
        public const string OPCAPUPRECIOUNITARIOCONLETRA = "PrecioUnitarioConLetra";
        public const string OPCAPUIMPRIMIRRENDIMIENTOMO = "ImprimirRendimientoMO";
        public const string OPCAPUIMPRIMIRRENDIMIENTOEQUIPO = "ImprimirRendimientoEquipo";
        public const string OPCAPUIMPRIMIRCOLUMNASESPECIALES = "ImprimirColumnasEspeciales";
        /// <summary>
        /// These three keys are read through GetPropertiesValueInt rather than GetOptionValueInt,
        /// so moving a key between the two groups means changing the call as well.
        /// </summary>
        public const string OPCAPUPRESENTACIONTODOS = "PresentacionTodos";
        public const string OPCAPUPRESENTACIONMO = "PresentacionMO";
        public const string OPCAPUPRESENTACIONEQ = "PresentacionEQ";
        public const string OPCAPUDESGLOSARMATERIALES = "DesglosarMateriales";
        public const string OPCAPUDESGLOSARMANODEOBRA = "DesglosarManoDeObra";
        public const string OPCAPUDESGLOSARHERRAMIENTA = "DesglosarHerramienta";
        public const string OPCAPUDESGLOSAREQUIPO = "DesglosarEquipo";
        public const string OPCAPUDESGLOSARAUXILIARES = "DesglosarAuxiliares";
        public const string OPCAPUDESGLOSARMATRICES = "DesglosarMatrices";
        /// <summary>
        /// The five keys from here to OPCAPUMOSTRARPORCENTAJES drive the Mostrar...Sobrecostos
        /// flags; NombreDeFormula and Formula fill MostrarNombreSobrecostos and
        /// MostrarFormulaSobrecostos respectively.
        /// </summary>
        public const string OPCAPUNOMBREDEFORMULA = "NombreDeFormula";
        public const string OPCAPUDESCRIPCIONSOBRECOSTO = "DescripcionSobrecosto";
        public const string OPCAPUFORMULA = "Formula";
        public const string OPCAPUEVALUACIONFORMULA = "EvaluacionFormula";
        public const string OPCAPUMOSTRARPORCENTAJES = "MostrarPorcentajes";
        /// <summary>
        /// The key text ConsolidarConceptos differs from the constant name and from the
        /// ConsolidacionDeAnalisis property it fills.
        /// </summary>
        public const string OPCAPUCONSOLIDACION = "ConsolidarConceptos";
        public const string OPCAPUORDENCONSOLIDADO = "OrdenConsolidado";

        RangoImpresion raRangoDeImpresion;
        /// <summary>
        /// The constructor sets this from the dialog whether or not ConsolidacionDeAnalisis is
        /// true; nothing here ties the two values together.
        /// </summary>
        OrdenConsolidado raOrdenConsolidado;
        bool raConsolidacion;

        //Propiedades de acceso publico
        public RangoImpresion RangoDeImpresion { get { return raRangoDeImpresion; } set { raRangoDeImpresion = value; } }
        public OrdenConsolidado OrdenDeConsolidado { get { return raOrdenConsolidado; } set { raOrdenConsolidado = value; } }
        public bool ConsolidacionDeAnalisis { get { return raConsolidacion; } set { raConsolidacion = value; } }

        //Constructor
        public OpcionesReporteAnalisisPU(OpcionesImpresionDialog dlg)
        {
            // There is no parameterless constructor, so every instance starts from dialog values.
            // The int-to-enum cast is unchecked.
            this.RangoDeImpresion = (RangoImpresion)dlg.GetOptionValueInt(OpcionesReporteAnalisisPU.OPCAPURANGODEIMPRESION);

            this.ImprimirImpuesto = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUIMPRIMIRIMPUESTO);
            // The tax type is read even when ImprimirImpuesto is false, because the two reads are
            // independent.
            this.ImpuestoTipo = (TipoImpuesto)dlg.GetOptionValueInt(OpcionesReporteAnalisisPU.OPCAPUIMPUESTO);
            // The PrecioUnitarioConLetra key fills the inherited ImporteConLetra, the same
            // property the auxiliary-analysis options fill from CostoDirectoEnLetra.
            this.ImporteConLetra = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUPRECIOUNITARIOCONLETRA);
            this.ImprimirRendimientosManoDeObra = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUIMPRIMIRRENDIMIENTOMO);
            this.ImprimirRendimientosDeEquipo = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUIMPRIMIRRENDIMIENTOEQUIPO);
            this.ImprimirColumnasEspeciales = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUIMPRIMIRCOLUMNASESPECIALES);

            // These values are stored as raw integers, with no enum cast.
            this.PresentationTodos = dlg.GetPropertiesValueInt(OpcionesReporteAnalisisPU.OPCAPUPRESENTACIONTODOS);
            this.PresentationMO = dlg.GetPropertiesValueInt(OpcionesReporteAnalisisPU.OPCAPUPRESENTACIONMO);
            this.PresentationEQ = dlg.GetPropertiesValueInt(OpcionesReporteAnalisisPU.OPCAPUPRESENTACIONEQ);

            this.DesglosarMateriales = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUDESGLOSARMATERIALES);
            this.DesglosarManoDeObra = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUDESGLOSARMANODEOBRA);
            this.DesglosarHerramienta = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUDESGLOSARHERRAMIENTA);
            this.DesglosarEquipo = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUDESGLOSAREQUIPO);
            this.DesglosarAuxiliares = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUDESGLOSARAUXILIARES);
            this.DesglosarMatrices = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUDESGLOSARMATRICES);

            this.MostrarNombreSobrecostos = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUNOMBREDEFORMULA);
            this.MostrarDescripcionSobrecostos = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUDESCRIPCIONSOBRECOSTO);
            this.MostrarFormulaSobrecostos = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUFORMULA);
            this.MostrarEvaluacionFormulaSobrecostos = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUEVALUACIONFORMULA);
            this.MostrarPorcentajesSobrecostos = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUMOSTRARPORCENTAJES);

            this.ConsolidacionDeAnalisis = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisPU.OPCAPUCONSOLIDACION);
            // The value is cast to OrdenConsolidado without a range check, like the other enum
            // reads.
            this.OrdenDeConsolidado = (OrdenConsolidado)dlg.GetOptionValueInt(OpcionesReporteAnalisisPU.OPCAPUORDENCONSOLIDADO);
        }
    }
}
