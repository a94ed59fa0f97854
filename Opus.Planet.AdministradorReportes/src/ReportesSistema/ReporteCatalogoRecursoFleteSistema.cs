/*
 * Freight catalog report built on the shared catalog report base, with RecursoFleteVista rows and
 * the freight view descriptor. Both constructors run the same component setup, and report
 * preparation sets the resource type to Flete before handing off to the base.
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
    public class ReporteCatalogoRecursoFleteSistema : ReporteCatalogoRecursosBaseSistema<RecursoFleteVista>
    {
        private System.ComponentModel.IContainer components = null;

        public override string viewDescriptorName => Modulo1Const.ViewDescriptorVistaFletes;

        public ReporteCatalogoRecursoFleteSistema()
          : base()
        {
            InitializeComponent();
        }

        public ReporteCatalogoRecursoFleteSistema(IContainer container)
          : base(container)
        {
            // Adding the report to the container means the container disposes the report when the
            // container itself is disposed.
            container.Add(this);
            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            // This must come before the base call so the base preparation runs with Flete already
            // set.
            this.tipoDeRecurso = TipoDeRecurso.Flete;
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
            this.bindingSource.DataSource = ReflectionHelper.ActualTypeOf<RecursoFleteVista>();
            this.Version = "19.1";
            ((ISupportInitialize)this.bindingSource).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
