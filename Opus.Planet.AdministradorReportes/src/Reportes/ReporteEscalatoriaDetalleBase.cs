/*
 * Loads the project and contract shared by escalatoria detail reports, and leaves the concrete
 * data object to subclasses. DatosReporte builds its object the first time it is read, by calling
 * CreateDatosReporte, and keeps that one instance for the report's lifetime. PreparaReporte fills
 * the project and contract inside an open workspace session.
 */
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Escalatorias;
using Opus.Planet.AdministradorReportes.Datos;
using System;
using System.ComponentModel;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    public partial class ReporteEscalatoriaDetalleBase : ReporteModulo1Base
    {
        DatosReporteEscalatoriaBase datosReporte;

        protected DatosReporteEscalatoriaBase DatosReporte
        {
            get
            {
                // Created once on first access; later reads return the same object.
                if (datosReporte == null)
                {
                    datosReporte = CreateDatosReporte();
                }
                return datosReporte;
            }
        }

        public ReporteEscalatoriaDetalleBase()
        {
            InitializeComponent();
        }

        public ReporteEscalatoriaDetalleBase(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Prepara la información necesaria para poder realizar la presentación del 
        /// reporte.
        /// </summary>
        public override bool PreparaReporte()
        {
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                base.PreparaReporte();

                CargaDatosProyecto(DatosReporte);

                // This needs CargaDatosProyecto to have set Proyecto.
                DatosReporte.Contrato = DatosReporte.Proyecto.Contrato;
            }

            return true;
        }

        /// <summary>
        /// The base version throws, so any subclass must override this before DatosReporte is first
        /// read, and PreparaReporte reads it.
        /// </summary>
        protected virtual DatosReporteEscalatoriaBase CreateDatosReporte()
        {
            throw new NotImplementedException();
        }
    }
}
