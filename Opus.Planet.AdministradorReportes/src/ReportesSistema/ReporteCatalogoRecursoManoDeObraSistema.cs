/*
 * Labour catalog report that supplies the shared catalog report base with the
 * RecursoManoDeObraVista row type and the labour view descriptor. It sets the resource type to
 * ManoDeObra ahead of the base preparation.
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
    public class ReporteCatalogoRecursoManoDeObraSistema : ReporteCatalogoRecursosBaseSistema<RecursoManoDeObraVista>
    {
        private System.ComponentModel.IContainer components = null;

        public override string viewDescriptorName => Modulo1Const.ViewDescriptorVistaRecursosManoDeObra;

        public ReporteCatalogoRecursoManoDeObraSistema()
          : base()
        {
            InitializeComponent();
        }

        public ReporteCatalogoRecursoManoDeObraSistema(IContainer container)
          : base(container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            // The resource type must be in place before base.PreparaReporte runs. The result is
            // true even if the base reports failure.
            this.tipoDeRecurso = TipoDeRecurso.ManoDeObra;
            base.PreparaReporte();
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit Dispose, not from a
            // finalizer. The base class then releases its own resources.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)this.bindingSource).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            this.bindingSource.DataSource = ReflectionHelper.ActualTypeOf<RecursoManoDeObraVista>();
            this.Version = "19.1";
            ((ISupportInitialize)this.bindingSource).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
