/*
 * Captures the catalog report's print range and its two composition flags from a print-options
 * dialog at construction. Each value is read by its key constant and stored in a property backed
 * by a private field.
 */
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Planet.AdministradorReportes.Reportes;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    public class OpcionesReporteCatalogos
    {
        public const string OPCCATRANGODEIMPRESION = "RangoDeImpresion";

        public const string OPCCATCOMPOSICIONSIMPLE = "ComposicionSimple";
        public const string OPCCATCOMPOSICIONCOMPUESTO = "ComposicionCompuesto";

        private RangoImpresion rangoDeImpresion;
        public RangoImpresion RangoDeImpresion
        {
            get => rangoDeImpresion;
            set => rangoDeImpresion = value;
        }

        private bool composicionSimple;
        public bool ComposicionSimple
        {
            set => composicionSimple = value;
            get => composicionSimple;
        }

        private bool composicionCompuesto;
        public bool ComposicionCompuesto
        {
            set => composicionCompuesto = value;
            get => composicionCompuesto;
        }

        public OpcionesReporteCatalogos(OpcionesImpresionDialog dlg)
        {
            // The dialog returns an int, and the cast keeps any value, whether or not it is a
            // defined member of RangoImpresion.
            RangoDeImpresion = (RangoImpresion) dlg.GetOptionValueInt(OPCCATRANGODEIMPRESION);
            // The two flags are read independently, so both, one or neither may be true.
            ComposicionSimple = dlg.GetOptionValueBoolean(OPCCATCOMPOSICIONSIMPLE);
            ComposicionCompuesto = dlg.GetOptionValueBoolean(OPCCATCOMPOSICIONCOMPUESTO);
        }
    }
}
