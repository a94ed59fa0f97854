/*
 * Adapts the base ReportExplorerPresenter to this module through three overrides: reporting
 * service, designer parameters and saving the root folder. For designing, it reads the
 * data-repository connection info of the selected controller's project and returns it as named
 * parameters, with the user id and password encrypted. Saving the root folder writes the current
 * search path to SettingsModulo2.
 */
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Control.Commons.ConfigSettings;
using Opus.Control.Domain;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Opus.Control.AdministradorReportes.GUI
{
    class ReportExplorerPresenterModulo2 : ReportExplorerPresenter
    {
        public ReportExplorerPresenterModulo2(ReportExplorerView explorerForm, string pathExploracionInicial, string extReports)
            : base(explorerForm, pathExploracionInicial, extReports)
        {
        }

        /// <summary>
        /// Each call builds a new ServicioReportesUsuarioModulo2 rather than returning a shared
        /// instance.
        /// </summary>
        protected override ServicioReportesUsuario CreateReportingService()
        {
            return new Servicios.ServicioReportesUsuarioModulo2();
        }

        protected override Dictionary<string, object> GetCustomParamsToDesign()
        {
            // This assumes a controller is selected. If GetSelectedController returns null,
            // reading ProjectContext throws, and ReportExplorerViewModulo2.CanExecuteReports tests
            // that same condition.
            var ctrl = Jalrerex.Container.IocContainer.Instance.GetContainer().Resolve<JalreRex.Gui.ControllerContainer>().GetSelectedController();
            var projectContext = ctrl.ProjectContext;
            var customParams = new Dictionary<string, object>();

            var drInfo = projectContext.DataRepositoryInfo;

            // PROJECTID receives the literal text ProyectoAReportar, not a value taken from the
            // project context.
            customParams.Add("PROJECTID", "ProyectoAReportar");
            customParams.Add("INTEGRATEDSECURITY", drInfo.IntegratedSecurity);
            customParams.Add("PATH", drInfo.Path);
            customParams.Add("DATABASENAME", drInfo.DataBaseName);
            // Only the user id and password pass through EncryptionService.Encrypt; the other
            // entries go in as read from drInfo.
            customParams.Add("USERID", global::CatalogoGeneral.Utils.EncryptionService.Encrypt(drInfo.UserId));
            customParams.Add("PASSWORD", global::CatalogoGeneral.Utils.EncryptionService.Encrypt(drInfo.Password));
            return customParams;
        }

        /// <summary>
        /// Writes only the explorer root folder into a fresh SettingsModulo2 and saves it.
        /// ReportExplorerViewModulo2.Init reads this value to pick its starting folder.
        /// </summary>
        protected override void SalvaCarpetaRaiz()
        {
            SettingsModulo2 settings = new SettingsModulo2();
            settings.ExplorerReportParams.PathCarpetaRaiz = CurrentSearchPath;
            settings.Save();
        }
    }
}
