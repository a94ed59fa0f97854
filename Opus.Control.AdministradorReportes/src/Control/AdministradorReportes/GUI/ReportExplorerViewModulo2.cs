/*
 * A report explorer control for this module. It starts browsing from the root folder saved in
 * SettingsModulo2, shows .rm2x files, and creates ReportExplorerPresenterModulo2 as its presenter.
 * Reports can run only while the ControllerContainer has a selected controller. Init must be
 * called to load the saved folder and refresh the buttons.
 */
using Opus.Control.Commons.ConfigSettings;
using System.ComponentModel;
using System.Windows.Forms;

namespace Opus.Control.AdministradorReportes.GUI
{
    public class ReportExplorerViewModulo2 : JalreRex.Commons.Services.Reporting.Custom.ReportExplorerView
    {
        private IContainer components;

        protected override bool CanExecuteReports
        {
            // The container is resolved on every read, so the result follows the current selection
            // rather than a cached one.
            get { return Jalrerex.Container.IocContainer.Instance.GetContainer().Resolve<JalreRex.Gui.ControllerContainer>().GetSelectedController() != null; }
        }

        /// <summary>
        /// Buttons are rechecked after the base Init so their state reflects the freshly loaded
        /// folder and the current controller selection.
        /// </summary>
        public void Init()
        {
            SettingsModulo2 appSettings = new SettingsModulo2();
            var pathCarpetaRaiz = appSettings.ExplorerReportParams.PathCarpetaRaiz;
            Init(pathCarpetaRaiz, ".rm2x");
            RevisaEnabledButtons();
        }

        /// <summary>
        /// Binds this view to the module presenter, which supplies the module's reporting service,
        /// parameters and settings.
        /// </summary>
        protected override JalreRex.Commons.Services.Reporting.Custom.ReportExplorerPresenter CreatePresenter(JalreRex.Commons.Services.Reporting.Custom.ReportExplorerView view, string pathExploracionInicial, string extFiles)
        {
            return new ReportExplorerPresenterModulo2(view, pathExploracionInicial, extFiles);
        }

        /// <summary>
        /// The components container exists only after InitializeComponent runs, hence the null
        /// check. It is disposed only on an explicit Dispose, not from a finalizer, before the base
        /// releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
