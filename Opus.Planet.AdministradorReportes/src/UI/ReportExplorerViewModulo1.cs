/*
 * Report-explorer view that opens on the saved report folder or a default one and works with .rm1x
 * files. It allows running reports only while a project window is selected. Init must be called
 * after construction: it starts the base explorer and subscribes to the application's
 * project-selection changes, so the buttons are rechecked each time the selection moves.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Jalrerex.Container;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Windows.Application;
using JalreRex.Windows.Core.EventArguments;
using JalreRex.Windows.ProjectContext;
using JalreRex.Windows.UserInterfaceModel;
using JalreRex.Windows.ProjectSession;

namespace Opus.Planet.AdministradorReportes.UI
{
    public class ReportExplorerViewModulo1 : ReportExplorerView
    {
        private System.ComponentModel.IContainer components = null;
        public ReportExplorerViewModulo1()
        {
        }

        protected override ReportExplorerPresenter CreatePresenter(ReportExplorerView view, string pathExploracionInicial, string extFiles)
        {
            return new ReportExplorerPresenterModulo1(view, pathExploracionInicial, extFiles);
        }

        public void Init()
        {
            string rutaReportes;
            // An empty saved path falls back to the default folder under the user's documents, built
            // folder by folder so that the folder watcher finds it on any system.
            if (!String.IsNullOrEmpty(Properties.Settings.Default.RutaReportes))
            {
                rutaReportes = Properties.Settings.Default.RutaReportes;
            }
            else
            {
                rutaReportes = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Jalrerex", "Presupuesto programable", "Formatos y reportes");
            }
            // ".rm1x" is the file extension the explorer works with under the chosen folder.
            base.Init(rutaReportes, ".rm1x");
            var application = Jalrerex.Container.IocContainer.Instance.GetContainer().Resolve<ApplicationModel>();
            application.ProjectWindows.SelectedIndexChanged += ProjectWindows_SelectedIndexChanged;
        }

        void ProjectWindows_SelectedIndexChanged(object sender, DataEventArgs<ProjectWindow> e)
        {
            // Rechecking here lets CanExecuteReports follow the newly selected project window.
            RevisaEnabledButtons();
        }

        protected override bool CanExecuteReports
        {
            get
            {
                // Both conditions must hold: a selected project window and the base class's own
                // check. The selection is read again from the container on every access.
                return Jalrerex.Container.IocContainer.Instance.GetContainer().Resolve<ApplicationModel>().ProjectWindows.Selected != null && base.CanExecuteReports;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ReportExplorerViewModulo1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ReportExplorerViewModulo1";
            this.ResumeLayout(false);

        }
    }
}
