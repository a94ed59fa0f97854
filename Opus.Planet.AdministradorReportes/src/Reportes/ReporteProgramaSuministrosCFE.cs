/*
 * Builds a public supplies-program report that adds an integer "Especializacion" parameter to the
 * inherited report. Once the project context is set, it fills that parameter's pick list from the
 * project's budget-sheet characteristic values. InitializeComponent creates and registers the
 * parameter at construction, and OnSetProjectContext later replaces its lookup list.
 */
using System;
using System.Collections.Generic;
using JalreRex.Commons.Services.Reporting.Custom;
using DevExpress.XtraReports.UI;
using Opus.BusinessComponents.Repositories;
using DevExpress.XtraReports.Parameters;
using System.ComponentModel;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Programa de suministros CFE")]
    public class ReporteProgramaSuministrosCFE : ReporteProgramaSuministros
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Integer parameter whose value is a position in the lookup list built per project
        /// context, with 0 meaning all.
        /// </summary>
        private Parameter Especializacion;

        public ReporteProgramaSuministrosCFE()
        {
            InitializeComponent();
        }

        public ReporteProgramaSuministrosCFE(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        protected override void OnSetProjectContext()
        {
            base.OnSetProjectContext();
            // Runs after the base call, since the lookup needs ProjectContext.ProjectSessionId.
            AsignarListaEspecializacion();
        }

        void AsignarListaEspecializacion()
        {
            var repRepository = new NHHojaDePresupuestoRepository(ProjectContext.ProjectSessionId);
            var listaEspecialidad = repRepository.ObtenerCaracteristicas("Caracteristica1");

            // A fresh list each call, so repeated context changes don't pile up entries.
            Especializacion.LookUpSettings = new StaticListLookUpSettings();
            // The bound is inclusive because slot 0 holds "Todas". With characteristics "A" and
            // "B" the values become 0 Todas, 1 A and 2 B, so value i maps to
            // listaEspecialidad[i-1].
            for (int i = 0; i <= listaEspecialidad.Count; i++)
            {
                if (i == 0)
                {
                    ((StaticListLookUpSettings)Especializacion.LookUpSettings).
                        LookUpValues.AddRange(new LookUpValue[] { new LookUpValue(i, "Todas") });
                }
                else
                {
                    ((StaticListLookUpSettings)Especializacion.LookUpSettings).
                                   LookUpValues.AddRange(new LookUpValue[] { new LookUpValue(i, listaEspecialidad[i-1]) });
                }

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Especializacion = new Parameter();
            this.Especializacion.Description = "Especialización";
            this.Especializacion.Name = "Especializacion";
            this.Especializacion.Type = typeof(int);
            this.Parameters.AddRange(new Parameter[] { this.Especializacion });
        }
    }
}
