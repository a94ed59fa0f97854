/*
 * Report-explorer presenter that uses ServicioReportesUsuarioModulo1 for reporting, passes the
 * selected project's connection details to the designer and stores the browsed root folder in user
 * settings. GetCustomParamsToDesign reads the selected project window from the application model
 * resolved through the container. It returns null when no project window is selected.
 */
using System.Collections.Generic;
using Jalrerex.Container;
using JalreRex.Commons.Data;
using JalreRex.Commons.Services;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Windows.Core;
using JalreRex.Windows.ProjectContext;
using DevExpress.XtraReports.UI;
using Opus.Planet.AdministradorReportes.Services;
using JalreRex.Windows.Application;
using Opus.Planet.AdministradorReportes.Properties;
using CatalogoGeneral.Utils;

namespace Opus.Planet.AdministradorReportes.UI
{
    class ReportExplorerPresenterModulo1 : ReportExplorerPresenter
    {
        #region Constructores y destructores
        public ReportExplorerPresenterModulo1(ReportExplorerView explorerForm, string pathExploracionInicial, string extReports)
            : base(explorerForm, pathExploracionInicial, extReports)
        {
        }
        #endregion

        #region Metodos publicos
        protected override ServicioReportesUsuario CreateReportingService()
        {
            return new ServicioReportesUsuarioModulo1();
        }

        protected override Dictionary<string, object> GetCustomParamsToDesign()
        {
            var application = Jalrerex.Container.IocContainer.Instance.GetContainer().Resolve<ApplicationModel>();
            if (application.ProjectWindows.Selected != null)
            {
                var com = new Dictionary<string, object>();
                IProjectContext projectContext = null;
                // The keys below are the names the designer receives. The user id and password
                // pass through EncryptionService.Encrypt before being added, while the other
                // values are added as read from the session service.
                projectContext = application.ProjectWindows.Selected.UIInterface as IProjectContext;
                com.Add("PROJECTID", projectContext.ProjectRootId.ToString());
                var sessionInfo = projectContext.Find<ProjectContextSessionService>().GetService();
                com.Add("INTEGRATEDSECURITY", sessionInfo.IntegratedSecurity);
                com.Add("PATH", sessionInfo.Path);
                com.Add("DATABASENAME", sessionInfo.DataBaseName);
                com.Add("USERID", EncryptionService.Encrypt(sessionInfo.UserId));
                com.Add("PASSWORD", EncryptionService.Encrypt(sessionInfo.Password));
                return com;
            }
            return null;
        }
        #endregion

        #region Metodos protegidos
        protected override void SalvaCarpetaRaiz()
        {
            // The saved RutaReportes is what ReportExplorerViewModulo1.Init reads back to open the
            // explorer in this folder on the next start.
            Properties.Settings.Default.RutaReportes = CurrentSearchPath;
            Properties.Settings.Default.Save();
        }
        #endregion
    }
}
