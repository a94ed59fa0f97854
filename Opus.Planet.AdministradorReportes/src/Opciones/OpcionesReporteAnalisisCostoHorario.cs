/*
 * Reads the analysis report's print options from a print-options dialog once, at construction, and
 * keeps them as plain properties for the report code. The four string constants are the keys
 * passed to the dialog's typed getters. Two integer answers are cast to the RangoImpresion and
 * FormatoDatos enums, and two boolean answers are stored as they are. Nothing is read from the
 * dialog again, so changes made in it after construction are not seen here.
 */
using System.Xml.Serialization;
using JalreRex.Commons;
using JalreRex.Commons.Data;
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Planet.AdministradorReportes.Reportes;

namespace Opus.Planet.AdministradorReportes.Opciones
{
	public class OpcionesReporteAnalisisCostoHorario
    {
        /// <summary>
        /// This key has the same text as the catalog options' print-range key.
        /// </summary>
        public const string OPCANACHRANGODEIMPRESION = "RangoDeImpresion";
        public const string OPCANACHFORMATO = "Formato";
        public const string OPCANACHINCLUIRPORCENTAJEINACTIVO = "IncluirPorcentajeEquipoInactivo";
        public const string OPCANACHINCLUIRPORCENTAJEENESPERA = "IncluirPorcentajeEquipoEnEspera";

        private RangoImpresion rangoDeImpresion;
        public RangoImpresion RangoDeImpresion
        {
            get
            {
                return rangoDeImpresion;
            }
            set
            {
                rangoDeImpresion = value;
            }
        }
        private FormatoDatos formato;
        public FormatoDatos Formato
        {
            get
            {
                return formato;
            }
            set
            {
                formato = value;
            }
        }

        private bool incluirPorcentajeEquipoInactivo;
        public bool IncluirPorcentajeEquipoInactivo
        {
            set
            {
                incluirPorcentajeEquipoInactivo = value;
            }
            get
            {
                return incluirPorcentajeEquipoInactivo;
            }
        }

        private bool incluirPorcentajeEquipoEnEspera;
        public bool IncluirPorcentajeEquipoEnEspera
        {
            set
            {
                incluirPorcentajeEquipoEnEspera = value;
            }
            get
            {
                return incluirPorcentajeEquipoEnEspera;
            }
        }

        public OpcionesReporteAnalisisCostoHorario(OpcionesImpresionDialog dlg)
		{
			// Casting an int to an enum does not check that the value is defined, so an unexpected
			// number such as 99 is kept as RangoImpresion 99 rather than rejected.
			RangoDeImpresion = (RangoImpresion)dlg.GetOptionValueInt(OPCANACHRANGODEIMPRESION);
            Formato = (FormatoDatos)dlg.GetOptionValueInt(OPCANACHFORMATO);
            IncluirPorcentajeEquipoInactivo = dlg.GetOptionValueBoolean(OPCANACHINCLUIRPORCENTAJEINACTIVO);
            IncluirPorcentajeEquipoEnEspera = dlg.GetOptionValueBoolean(OPCANACHINCLUIRPORCENTAJEENESPERA);
		}
	}
}
