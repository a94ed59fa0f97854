/*
 * Adds the escalatoria's relativo list to the detail data and binds it as the Relativo member. It
 * groups rows with the same Agrupacion-driven calculated field as the explosion report: 1, 2 or 3
 * choose Naturaleza, Familia or FamiliaDeIndices.
 */
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Escalatorias;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [DisplayName("Relación de índices y factores de ajuste de costos")]
    [ReportePublico]
    public partial class ReporteEscalatoriaInidices : ReporteEscalatoriaDetalle
    {
        public ReporteEscalatoriaInidices():base()
        {
            InitializeComponent();
        }

        public ReporteEscalatoriaInidices(IContainer container)
            : base(container)
        {
            container.Add(this);

            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            // The base result is ignored. The base call must leave DatosReporte.Escalatoria set,
            // because the service below reads it.
            base.PreparaReporte();

            ServicioReportesEscalatoria servicioReportes = new ServicioReportesEscalatoria(ProjectContext);
            var indices = servicioReportes.ObtenerRelativos(DatosReporte.Escalatoria);
            // A null result returns false before anything is bound.
            if (indices == null)
                return false;

            ((DatosReporteEscalatoriaIndices)DatosReporte).Relativo = indices;
            this.bindingSource.DataSource = DatosReporte;
            return true;
        }

        protected override DatosReporteEscalatoriaBase CreateDatosReporte()
        {
            // The cast to DatosReporteEscalatoriaIndices in PreparaReporte depends on this type.
            return new DatosReporteEscalatoriaIndices();
        }
    }
}
