/*
 * Turns the choices made in a print-options dialog into a settings object for the
 * auxiliary-analysis report. Each public constant is the key under which the dialog holds one
 * option. The dialog constructor reads every key once, casting integer options to enums and taking
 * the rest as booleans. It stores them in the three properties declared here or in ones inherited
 * from OpcionesReporteTipoFicha, and keeps no reference to the dialog.
 */
using JalreRex.Commons;
using Jalrerex.Commons;
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Commons;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessComponents;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    public class OpcionesReporteAnalisisAuxiliares : OpcionesReporteTipoFicha
    {
        //Opciones comunes
        public const string OPCANARANGODEIMPRESION = "RangoDeImpresion";
        public const string OPCANAAMBITO = "Ambito";
        public const string OPCANAIMPRIMIRRENDIMIENTOMO = "ImprimirRendimientoMO";
        public const string OPCANAIMPRIMIRRENDIMIENTOEQ = "ImprimirRendimientoEquipo";
        public const string OPCANAIMPRIMIRCOLESPECIALES = "ImprimirColumnasEspeciales";
        public const string OPCANADESGLOSARMATERIALES = "DesglosarMateriales";
        public const string OPCANADESGLOSARMANODEOBRA = "DesglosarManoDeObra";
        public const string OPCANADESGLOSARHERRAMIENTA = "DesglosarHerramienta";
        public const string OPCANADESGLOSAREQUIPO = "DesglosarEquipo";
        public const string OPCANADESGLOSARAUXILIARES = "DesglosarAuxiliares";
        public const string OPCANADESGLOSARMATRICES = "DesglosarMatrices";
        public const string OPCANADESGLOSARFLETES = "DesglosarFletes";
        public const string OPCANADESGLOSARTRABAJOS = "DesglosarTrabajos";
        public const string OPCANAFORZARSALTODEPAGINA = "ForzarSaltoDePagina";
        /// <summary>
        /// This key is read as a boolean but lands in the inherited ImporteConLetra property, so
        /// the key name and the property name differ.
        /// </summary>
        public const string OPCANACOSTODIRECTOENLETRA = "CostoDirectoEnLetra";

        //Propiedades
        RangoImpresion raRangoDeImpresion;
        bool raForzarSaltoDePagina;
        /// <summary>
        /// Typed as object, and the dialog constructor stores a boxed AmbitoAuxiliares here, so
        /// readers must cast it back to that enum; after the parameterless constructor it stays
        /// null.
        /// </summary>
        object raAmbito;

        //Propiedades de acceso publico
        public RangoImpresion RangoDeImpresion { get { return raRangoDeImpresion; } set { raRangoDeImpresion = value; } }
        public bool ForzarSaltoDePagina { get { return raForzarSaltoDePagina; } set { raForzarSaltoDePagina = value; } }
        public object Ambito { get { return raAmbito; } set { raAmbito = value; } }

        //Constructor
        public OpcionesReporteAnalisisAuxiliares()
        {
        }

        public OpcionesReporteAnalisisAuxiliares(OpcionesImpresionDialog dlg)
        {
            // A C# cast from int to an enum does not check the value, so an integer with no
            // matching member is stored as it is.
            this.RangoDeImpresion = (RangoImpresion)dlg.GetOptionValueInt(OpcionesReporteAnalisisAuxiliares.OPCANARANGODEIMPRESION);
            // The enum is boxed into the object-typed Ambito; for example, an option value of 1
            // ends up as (AmbitoAuxiliares)1 held as object.
            this.Ambito = (AmbitoAuxiliares)dlg.GetOptionValueInt(OpcionesReporteAnalisisAuxiliares.OPCANAAMBITO);
            this.ImprimirRendimientosManoDeObra = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANAIMPRIMIRRENDIMIENTOMO);
            this.ImprimirRendimientosDeEquipo = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANAIMPRIMIRRENDIMIENTOEQ);
            this.ImprimirColumnasEspeciales = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANAIMPRIMIRCOLESPECIALES);

            // Each of the eight desglose reads maps one key to the inherited property with the
            // same suffix.
            this.DesglosarMateriales = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANADESGLOSARMATERIALES);
            this.DesglosarManoDeObra = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANADESGLOSARMANODEOBRA);
            this.DesglosarHerramienta = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANADESGLOSARHERRAMIENTA);
            this.DesglosarEquipo = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANADESGLOSAREQUIPO);
            this.DesglosarAuxiliares = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANADESGLOSARAUXILIARES);
            this.DesglosarMatrices = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANADESGLOSARMATRICES);
            this.DesglosarFletes = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANADESGLOSARFLETES);
            this.DesglosarTrabajos = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANADESGLOSARTRABAJOS);
            // Of all the booleans read here, only this one goes into a property declared in this
            // class; the others fill inherited properties.
            this.ForzarSaltoDePagina = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANAFORZARSALTODEPAGINA);
            this.ImporteConLetra = dlg.GetOptionValueBoolean(OpcionesReporteAnalisisAuxiliares.OPCANACOSTODIRECTOENLETRA);
        }
    }
}
