/*
 * Equipment catalog report that gives the shared catalog report base the Equipo view descriptor
 * and the EquipoVista row type. It sets the resource type to Equipo before the base prepares the
 * report, and it binds its data source to that type when it is built.
 */
using Jalrerex.Commons.Core;
using Opus.BusinessComponents;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Vistas;
using Opus.Commons.Services;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    public class ReporteCatalogoRecursoEquipoSistema : ReporteCatalogoRecursosBaseSistema<EquipoVista>
    {
        private System.ComponentModel.IContainer components = null;

        public override string viewDescriptorName => Modulo1Const.ViewDescriptorVistaRecursosEquipo;

        public ReporteCatalogoRecursoEquipoSistema()
          : base()
        {
            InitializeComponent();
        }

        public ReporteCatalogoRecursoEquipoSistema(IContainer container)
          : base(container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            // This is set first, so any use of the type inside the base preparation sees Equipo.
            // The method returns true whatever the base call returns.
            this.tipoDeRecurso = TipoDeRecurso.Equipo;
            base.PreparaReporte();
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)this.bindingSource).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            this.bindingSource.DataSource = ReflectionHelper.ActualTypeOf<EquipoVista>();
            this.Version = "19.1";
            ((ISupportInitialize)this.bindingSource).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
