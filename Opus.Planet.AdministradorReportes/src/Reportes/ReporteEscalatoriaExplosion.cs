/*
 * Adds the escalatoria's resource list to the detail data and binds it as the EscalatoriaRecurso
 * member. A calculated field groups the rows by Naturaleza, Familia or FamiliaDeIndices when
 * Agrupacion is 1, 2 or 3, and by an empty string for any other value.
 */
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Escalatorias;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Services;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.BusinessDomain.Presupuesto;
using JalreRex.Windows.ProjectSession;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [DisplayName("Ajuste de costos por explosión")]
    [ReportePublico]
    public partial class ReporteEscalatoriaExplosion : ReporteEscalatoriaDetalle
    {
        public ReporteEscalatoriaExplosion():base()
        {
            InitializeComponent();
        }

        public ReporteEscalatoriaExplosion(IContainer container)
            : base(container)
        {
            container.Add(this);

            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            // The base result is ignored. The base call must leave DatosReporte.Escalatoria set,
            // because the service reads it.
            base.PreparaReporte();

            ServicioReportesEscalatoria servicioReportes = new ServicioReportesEscalatoria(ProjectContext);

            var recursos = servicioReportes.ObtenerEscalatoriaRecursos(DatosReporte.Escalatoria);
            // A null list stops preparation with false and leaves the binding source unchanged.
            if (recursos == null)
                return false;

            ((DatosReporteEscalatoriaExplosion)DatosReporte).EscalatoriaRecurso = recursos;

            this.bindingSource.DataSource = DatosReporte;
            return true;
        }

        protected override DatosReporteEscalatoriaBase CreateDatosReporte()
        {
            // The cast in PreparaReporte depends on this concrete type.
            return new DatosReporteEscalatoriaExplosion();
        }
    }
}
