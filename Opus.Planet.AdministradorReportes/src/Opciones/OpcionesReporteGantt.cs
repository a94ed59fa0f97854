/*
 * Gathers Gantt print options from an OpcionesImpresionDialog. The constructor passes fixed
 * choices to the base class (report type ProgramaDeObra, no distribution) along with the caller's
 * period, header format and bar style. It then reads the period selection, the start date and the
 * end date from the dialog by their string keys, and the period width as text.
 */
using System;
using JalreRex.Commons.Services.Reporting.IU;
using Opus.BusinessDomain.Presupuesto;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.Gantt.JalreRex;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    public class OpcionesReporteGantt : OpcionesReporteTipoGantt
    {
        public const string OPCPROPERIODOPROGRAMA = "PeriodoPrograma";
        public const string OPCPROFECHAINICIO = "FechaInicio";
        public const string OPCPROFECHAFIN = "FechaFin";
        public const string OPCPROIMPRIMIRGUIAS = "ImprimirGuias";
        public const string OPCPROIMPRESIONDECOLOR = "ImpresionDeColor";
        public const string OPCPROANCHODEPERIODO = "AnchoDePeriodo";

        public PeriodoPrograma PeriodoPrograma { get; private set; }

        public DateTime FechaInicio { get; private set; }

        public DateTime FechaFin { get; private set; }

        public OpcionesReporteGantt (OpcionesImpresionDialog dlg, Periodicidad periodicidad, 
            FormatoEncabezados formatoEncabezados, System.Drawing.Color colorBarra, float radioBarra)
            : base (TipoDeReportePO.ProgramaDeObra, periodicidad, formatoEncabezados, TipoDeDistribucionEnGantt.Ninguna, colorBarra, radioBarra, false)
        {
            // The dialog holds the period choice as an int, which is cast straight to the
            // PeriodoPrograma enum.
            PeriodoPrograma = (PeriodoPrograma)dlg.GetOptionValueInt(OPCPROPERIODOPROGRAMA);
            FechaInicio = dlg.GetOptionValueDateEdit(OPCPROFECHAINICIO);
            FechaFin = dlg.GetOptionValueDateEdit(OPCPROFECHAFIN);

            int anchoPeriodo;
            // Text that is not a whole number, such as "12.5" or "abc", leaves the width at 100.
            if (!Int32.TryParse(dlg.GetOptionValueString(OPCPROANCHODEPERIODO), out anchoPeriodo))
            {
                anchoPeriodo = 100;
            }
            AnchoPeriodo = anchoPeriodo;
        }
    }
}
