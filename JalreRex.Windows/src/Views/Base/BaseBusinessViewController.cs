/*
 * Serves as the abstract base for controllers of column-based business views, tying a view's data,
 * presentations, filters, columns and printing to shared commands. SetupView runs the base setup,
 * then loads and binds a lazily obtained data source, then initializes the view's presentation.
 * SubscribeCommandHandlers maps global command keys to handlers that mostly forward to the view or
 * its presentation service. Printing shows an options dialog whose events are forwarded to
 * abstract hooks that subclasses fill in. The report service is then called, with ADU type
 * description providers created before it prints and removed afterwards through static fields.
 * Several handlers resolve the application model from the IoC container to reapply presentations
 * or refresh every view of the selected project window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalreRex.Commons.Services.Adu;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.IU;
using Jalrerex.Commons.Services.VisualReporting;
using JalreRex.Presentation;
using JalreRex.Presentation.Reporting;
using JalreRex.Windows.Application;
using JalreRex.Windows.Commands;
using JalreRex.Windows.ProjectContext;
using JalreRex.Windows.UserInterfaceModel;
using JalreRex.Windows.UserInterfaceControls.ViewControls;
using JalreRex.Windows.UserInterfaceControls.BuscarDialog;
using JalreRex.Windows.Views.DataTransfer;
using ViewDataDTO = JalreRex.Gui.DataTransfer.ViewDataDTO;
using Jalrerex.Container;

namespace JalreRex.Windows.Views.Base
{
    public abstract partial class BaseBusinessViewController<T> : BaseViewController<T>, IBusinessViewController
        where T : ContainerControl, IColumnsView, IBusinessView
    {
        /// <summary>
        /// Built once in the constructor by appending a fixed relative folder and file name to the
        /// user's Personal folder; only assigned in this class.
        /// </summary>
        private string pathPresentationFile;
        /// <summary>
        /// Static, so there is one value per closed generic type T, shared by all its controllers;
        /// the before-print handler sets it and the after-print handler uses it to remove the
        /// providers it created.
        /// </summary>
        private static AduService aduServiceUsed;
        /// <summary>
        /// Providers returned by CreateAduTypeDescriptionProviders for the project root; kept
        /// between the before-print and after-print events so the same set can be removed.
        /// </summary>
        private static Dictionary<Type, AduTypeDescriptionProvider> providersCreated;

        /// <summary>
        /// Handed to the options dialog in PrintView before the dialog's Init is called.
        /// </summary>
        protected abstract JalreRex.Commons.Services.Reporting.IU.OpcionImpresionReporte OpcionImpresionReporte { get; }

        /// <summary>
        /// First step of PrintView, run before the on-screen layout is copied into the current
        /// presentation.
        /// </summary>
        protected abstract void OnBeforePrintView();
        /// <summary>
        /// Passed to the options dialog's constructor as a delegate rather than called here.
        /// </summary>
        protected abstract ControlPresentation ObtenerPresentacionDeReporte( OpcionesImpresionDialog dlg );
        protected abstract void OnProcesaParametersEspeciales( OpcionesImpresionDialog dlg );
        protected abstract void OnCompletaParameters( OpcionesImpresionDialog dlg );
        protected abstract void OnParametersValueChanged(OpcionesImpresionDialog dlg, ParametersReportEventArgs e);
        protected abstract void OnParameterInit( OpcionesImpresionDialog dlg, ParameterInitEventArgs e );
        /// <summary>
        /// Called only after the dialog closes with OK; its result feeds DebeProcesarPresentacion
        /// and then the preview or print call.
        /// </summary>
        protected abstract ReportTelrovikBase ObtenReporte( OpcionesImpresionDialog opcionesImpresionDlg );
        protected abstract bool DebeProcesarPresentacion( ReportTelrovikBase reporte );

        public abstract void RefreshView();

        /// <summary>
        /// Null when the view does not implement ICollectionView, which is why copy, cut,
        /// select-all and text export check it first.
        /// </summary>
        ICollectionView CollectionView
        {
            get { return View as ICollectionView; }
        }

        public BaseBusinessViewController(IViewContext viewContext)
            : base(viewContext)
        {
            // The path is joined with backslashes, so it follows Windows path syntax.
            this.pathPresentationFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                @"\Jalrerex\Presupuesto programable\Presentaciones\" + "PresentacionesDefault.prsm1";
        }

        /// <summary>
        /// Commands registered with a null update delegate get no enabled or checked logic from
        /// this controller.
        /// </summary>
        protected override void SubscribeCommandHandlers()
        {
            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.RefreshDataCommand,
                new ExecuteDelegate(ExecuteRefreshView), new UpdateDelegate(UpdateRefreshView));

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.ManageViewPresentationsCommand,
                new ExecuteDelegate(ExecuteManageViewPresentations), null);

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.SetupDefaultViewPresentationCommand,
                new ExecuteDelegate(ExecuteSetupDefaultViewPresentationCommand), null);

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.ReadPresentationFileCommand,
                new ExecuteDelegate(ExecuteReadPresentationFromProjectCommand), null);

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.SavePresentationFileCommand,
                new ExecuteDelegate(ExecuteSavePresentationFileCommand), null);

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.SetupViewPresentationCommand,
                new ExecuteDelegate(ExecuteSetupViewPresentationCommand), null);

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.ManageColumnExpressionsCommand,
                new ExecuteDelegate(ExecuteColumnExpressionsCommand), new UpdateDelegate(UpdateColumnExpressionCommand));

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.ColumnsBestFitCommand,
                new ExecuteDelegate(EjecutaColumnsBestFitCommand), null);

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.ShowColumnChooserCommand,
                new ExecuteDelegate(EjecutaShowColumnChooserCommand), null);

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.ShowViewFilterEditorCommand,
                new ExecuteDelegate(EjecutaShowViewFilterEditorCommand), null);

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.MostrarFiltrosAutomaticosCommand,
                new ExecuteDelegate(EjecutaShowViewAutomaticFilterCommand), new UpdateDelegate(UpdateAutoFilterCommand));

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.MostrarPanelFilterCommand,
                new ExecuteDelegate(EjecutaShowPanelFilter), new UpdateDelegate(UpdatePanelFilterCommand));

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.BuscarElementoEnColumnaCommand,
                new ExecuteDelegate(BuscarElementoEnColumnas), null);

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.GuardarPresentacionesCommand,
                new ExecuteDelegate(GuardarPresentaciones), null);

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.ImportarPresentacionesCommand,
                new ExecuteDelegate(ImportarPresentaciones), null);

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.PrintPreviewCommand,
               new ExecuteDelegate(PrintPreviewExecute), null);

            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.PrintCommand,
               new ExecuteDelegate(PrintExecute), null);
        }

        /// <summary>
        /// Exceptions from the import propagate unchanged; after a successful import every open
        /// view of the selected project window has its presentation reapplied.
        /// </summary>
        private void ImportarPresentaciones(Command command)
        {
            T controlPresentation = View;
            if (controlPresentation == null || controlPresentation.PresentationService == null)
                return;

            try
            {
                controlPresentation.PresentationService.ImportPresentationsFromFile();
                RefrescarVistasAbiertas();

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Each direct view of the selected project window that is a BaseColumnView with a
        /// presentation service gets its presentation reapplied; child views are not visited.
        /// </summary>
        public void RefrescarVistasAbiertas()
        {
           ApplicationModel model = IocContainer.Instance.GetContainer().Resolve<ApplicationModel>();
           if (model.ProjectWindows.Selected != null && model.ProjectWindows.Selected.Views != null)
           {
               foreach (ViewWindow viewWindow in model.ProjectWindows.Selected.Views)
               {
                   var view = viewWindow.UIInterface as BaseColumnView;
                   if (view != null &&
                       view.PresentationService != null)
                   {
                       var presentationLists = view.PresentationService.GetPresentationsList();
                       // Falls back to the first presentation when the current key is no longer
                       // listed, e.g. list ["A","B"] with key "C" sets the key to "A" and applies
                       // it. With an empty list the key is kept and applied unchanged.
                       if (presentationLists.Count() > 0 &&
                           !presentationLists.Contains(view.ViewPresentationKey))
                       {
                           view.ViewPresentationKey = presentationLists[0];
                       }
                       view.PresentationService.ApplyPresentation(view.ViewPresentationKey);
                   }
               }
               // Runs once after the loop and only when a project window with views is selected.
               ActualizarListaDeSubvistas();
           }
        }

        /// <summary>
        /// Looks up the main form registered under "MainForm" and returns silently when it is
        /// absent or not an IMainForm; always passes this controller's view.
        /// </summary>
        private void ActualizarListaDeSubvistas()
        {
            var mainForm = IocContainer.Instance.GetContainer().Resolve<IEventLauncher>().GetItem("MainForm") as IMainForm;
            if (mainForm == null)
                return;

            mainForm.ActualizarListaDeSubvistas((IView)View);
        }

        /// <summary>
        /// Copies the current on-screen layout into the presentation for the current key before
        /// saving, so unsaved column changes are written to the file; exceptions propagate
        /// unchanged.
        /// </summary>
        private void GuardarPresentaciones(Command command)
        {
            T controlPresentation = View;
            if (controlPresentation == null || controlPresentation.PresentationService == null)
                return;

            try
            {
                controlPresentation.PresentationService.UpdatePresentationFromControl(
                    controlPresentation.ViewPresentationKey);
                controlPresentation.PresentationService.SavePresentationsToFile( false );
            }
            catch(Exception)
            {
                throw;
            }            
        }

        /// <summary>
        /// Resolved through the view on each access, so View must be set before
        /// SubscribeCommandHandlers runs.
        /// </summary>
        protected IViewCommandHandler viewCommandHandler
        {
            get { return View.ViewContext.CommandHandler; }
        }

        /// <summary>
        /// The data source is obtained at most once; binding is skipped while it is still null.
        /// </summary>
        protected virtual void InitViewData()
        {
            LoadDataSource();
            if (ViewDataSource != null)
                View.BindDataSource(ViewDataSource, null);
        }

        /// <summary>
        /// Lazy load: GetDataSource is called only while ViewDataSource is null, so a null result
        /// leaves it null and the next call tries again.
        /// </summary>
        protected void LoadDataSource()
        {
            if (ViewDataSource == null)
            {
                ViewDataSource = GetDataSource();
            }
        }

        protected virtual void InitViewPresentation()
        {
            View.InitViewPresentation();
        }

        /// <summary>
        /// Returns null by default, so nothing is bound unless a subclass overrides this or
        /// ViewDataSource is assigned from outside.
        /// </summary>
        protected virtual IList GetDataSource()
        {
            return null;
        }

        protected void ExecuteRefreshView(Command command)
        {
            RefreshView();
        }

        protected virtual void UpdateRefreshView(Command command)
        {
            // Refresh is always available by default.
            command.Enabled = true;
        }

        protected virtual void ExecuteManageViewPresentations(Command command)
        {
            if (View == null || View.PresentationService == null)
                return;

            View.PresentationService.ManagePresentations();
            // After the presentation manager closes, the main form's sub-view list is rebuilt from
            // this view.
            ActualizarListaDeSubvistas();
        }

        protected virtual void ExecuteSetupDefaultViewPresentationCommand(Command command)
        {
            // Anything other than OK cancels before the view is touched.
            if (XtraMessageBox.Show("¿Desea restablecer la presentación de la vista actual?", 
                System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            if (View == null)
                return;
            
            View.PresentationService.ApplyDefaultPresentation();
            OnConfigurationColumnsPresentationChanged();
        }

        public virtual void ShowViewPresentation()
        {
            // Opens the same column configuration as the command, passing no command object.
            ExecuteSetupViewPresentationCommand(null);            
        }

        protected virtual void ExecuteSetupViewPresentationCommand(Command command)
        {
            T controlPresentation = View;
            if (controlPresentation == null || controlPresentation.PresentationService == null)
                return;

            // Receives the current key, the selected column header, a fixed false and the view's
            // format-row flag; the view is notified only when this returns true.
            if(controlPresentation.PresentationService.ConfigureColumnsPresentation(
                controlPresentation.ViewPresentationKey, 
                controlPresentation.GetSelectedColumnHeader(), 
                false,
                controlPresentation.CanShowFormatRow))
                OnConfigurationColumnsPresentationChanged();
        }

        public void ApplyPresentation(string presentationKey)
        {
            // The key is stored on the view even without a presentation service, and the change
            // notification fires in both cases.
            View.ViewPresentationKey = presentationKey;
            if(View.PresentationService != null)
                View.PresentationService.ApplyPresentation(presentationKey);
            OnConfigurationColumnsPresentationChanged();                    
        }

        protected virtual void OnConfigurationColumnsPresentationChanged()
        {
            View.OnConfigurationColumnsPresentationChanged();            
        }

        /// <summary>
        /// Empty by default and paired with UpdateColumnExpressionCommand, which disables the
        /// command; a subclass must override both for it to work.
        /// </summary>
        protected virtual void ExecuteColumnExpressionsCommand(Command command)
        {
        }

        protected virtual void UpdateColumnExpressionCommand(Command command)
        {
            command.Enabled = false;
        }

        protected virtual void EjecutaColumnsBestFitCommand(Command command)
        {
            if (View != null)
                View.BestFitColumns();
        }

        protected virtual void EjecutaShowColumnChooserCommand(Command command)
        {
            if (View != null)
                View.ShowColumnChooser();
        }

        protected virtual void EjecutaShowViewFilterEditorCommand(Command command)
        {
            if (View != null)
                View.ShowFilterEditor();
        }

        protected virtual void EjecutaShowViewAutomaticFilterCommand(Command command)
        {
            // Toggles the automatic filter row; UpdateAutoFilterCommand mirrors its state as the
            // command's check mark.
            if (View != null)
                View.HabilitarFiltrosAutomaticos();
        }

        protected virtual void UpdateAutoFilterCommand(Command command)
        {
            if (View != null)
                command.Checked = View.EstatusFiltrosAutomaticos();
        }

        protected virtual void UpdatePanelFilterCommand(Command command)
        {
            // Check mark follows the find-panel state that EjecutaShowPanelFilter toggles.
            if (View != null)
                command.Checked = View.EstatusPanelFilter();
        }

        protected virtual void EjecutaShowPanelFilter(Command command)
        {
            if (View != null)
                View.HabilitarFindPanel();
        }

        private void BuscarElementoEnColumnas(Command command)
       {
           IView view = (IView)View;
           if (view != null)
           {
               // A new controller and dialog are created on every invocation.
               BuscarElementoEnColumnaController controller = new BuscarElementoEnColumnaController();
               controller.MostrarDialogo(view);
           }
       }

       protected virtual void PrintPreviewExecute(Command command)
       {
           // Preview and print share PrintView and differ only in this flag.
           PrintView(true);
       }

       protected virtual void PrintExecute(Command command)
       {
           PrintView(false);
       }

       public virtual void PrintView(bool preview)
        {
            OnBeforePrintView();
            // Syncs the presentation from the control so the dialog and the report use the layout
            // currently on screen.
            View.PresentationService.UpdatePresentationFromControl(View.ViewPresentationKey);

            OpcionesImpresionDialog opcionesImpresionDlg = new OpcionesImpresionDialog(ProjectContext.ProjectSessionId,
                    ObtenerPresentacionDeReporte);

            // Dialog events are wired before Init so that events raised while the dialog
            // initializes reach the subclass hooks.
            opcionesImpresionDlg.ParametersValueChangedEvent += ParametersValueChangedEvent;
            opcionesImpresionDlg.CompletaParametersEvent += CompletaParametersEvent;
            opcionesImpresionDlg.ProcesaParametersEspecialesEvent += ProcesaParametersEspecialesEvent;
            opcionesImpresionDlg.ParameterInit += ParameterInit;
            opcionesImpresionDlg.OpcionImpresionReporte = OpcionImpresionReporte;
            // Builds the title from the dialog's trimmed text, the suffix "s del " and the
            // lowercased view descriptor, e.g. "Reporte " and "Partidas" give "Reportes del
            // partidas".
            opcionesImpresionDlg.Text = opcionesImpresionDlg.Text.Trim() + "s del " + View.ViewContext.ViewDescriptorInfo.ViewDescriptorText.ToLower();

            opcionesImpresionDlg.Init(View.OpusViewDescriptor);
            opcionesImpresionDlg.Owner = View.ParentForm;

            // Cancelling returns before the report is built and before the report service events
            // are touched.
            if (opcionesImpresionDlg.ShowDialog() != DialogResult.OK)
                return;

            // Printer preferences are resolved again on every print, so changes made since the
            // last print apply.
            var printerPreferences = IocContainer.Instance.GetContainer().Resolve<PrinterPreferencesService>().PrinterPreferences;
            var reporte = ObtenReporte(opcionesImpresionDlg);
            bool debeProcesarPresentacion = DebeProcesarPresentacion(reporte);
            // These handlers are removed before being added on every print or preview, so this
            // controller keeps a single subscription and the before/after handlers run once.
            ServicioReportesSistema.BeforePrintReports -= ServicioReportesSistema_BeforePrintReports;
            ServicioReportesSistema.AfterPrintReports -= ServicioReportesSistema_AfterPrintReports;
            ServicioReportesSistema.BeforePrintReports += ServicioReportesSistema_BeforePrintReports;
            ServicioReportesSistema.AfterPrintReports += ServicioReportesSistema_AfterPrintReports;
            if (preview)
            {
                // Preview and print receive the same report, presentation, header, printer
                // preferences, title and processing flag.
                ServicioReportesSistema.PreviewReport(reporte,
            opcionesImpresionDlg.CurrentPresentation, opcionesImpresionDlg.ReportHeader, printerPreferences,opcionesImpresionDlg.TituloReporte,debeProcesarPresentacion);
            }
            else
            {
                ServicioReportesSistema.PrintReport(reporte,
            opcionesImpresionDlg.CurrentPresentation, opcionesImpresionDlg.ReportHeader, printerPreferences, opcionesImpresionDlg.TituloReporte, debeProcesarPresentacion);
            }
        }

        /// <summary>
        /// Resolves the ADU service of the selected project and creates type description providers
        /// for its root id, storing both in the static fields. When no project window is selected,
        /// the fields keep their earlier values.
        /// </summary>
        private void ServicioReportesSistema_BeforePrintReports(object sender, EventArgs e)
        {
            ApplicationModel model = IocContainer.Instance.GetContainer().Resolve<ApplicationModel>();
            if (model != null && model.ProjectWindows != null && model.ProjectWindows.Selected != null )
            {
                IProjectContext proyecto = null;
                proyecto = model.ProjectWindows.Selected.UIInterface as IProjectContext;
                aduServiceUsed = (AduService) proyecto.Find<ProjectAduService>().GetService();
                providersCreated = aduServiceUsed.CreateAduTypeDescriptionProviders(proyecto.ProjectRootId.ToString());                
            }
        }
        /// <summary>
        /// Removes the providers recorded by the last before-print handler, using the service
        /// stored with them.
        /// </summary>
        private void ServicioReportesSistema_AfterPrintReports(object sender, EventArgs e)
        {
            if (providersCreated != null)
            {
                aduServiceUsed.RemoveAduTypeDescriptionProviders(providersCreated);            
            }
        }

       /// <summary>
       /// The four forwarders cast the sender to the options dialog and pass it to the matching
       /// abstract hook.
       /// </summary>
       private void CompletaParametersEvent( object sender, EventArgs e )
        {
            OnCompletaParameters((OpcionesImpresionDialog)sender);
        }

        private void ProcesaParametersEspecialesEvent(object sender, EventArgs e)
        {
            OnProcesaParametersEspeciales((OpcionesImpresionDialog)sender);
        }

        private void ParametersValueChangedEvent(object sender, ParametersReportEventArgs e)
        {
            OnParametersValueChanged((OpcionesImpresionDialog) sender, e);
        }

        private void ParameterInit(object sender, ParameterInitEventArgs e)
        {
            OnParameterInit((OpcionesImpresionDialog) sender, e);
        }

        /// <summary>
        /// Filled lazily by LoadDataSource or set from outside; once non-null it is never reloaded
        /// here.
        /// </summary>
        public IList ViewDataSource { get; set; }

        public event EventHandler UpdateStatus;

        /// <summary>
        /// Data is bound before the presentation is initialized, so the presentation is applied to
        /// columns of the bound source.
        /// </summary>
        public override void SetupView()
        {
            base.SetupView();

            InitViewData();
            InitViewPresentation();
        }

        public override bool CanSelect()
        {
            return true;
        }

        public override bool CanCopy()
        {
            // Copy and cut require at least one selected item in a collection view.
            return (CollectionView != null && CollectionView.GetSelectedItemsCount() > 0);
        }

        public override bool CanCut()
        {
            return (CollectionView != null && CollectionView.GetSelectedItemsCount() > 0);
        }

        public override bool CanPaste()
        {
            // Paste is always reported as available; ProcessDataTransferObject handles the
            // incoming data.
            return true;
        }

        public override void SelectAll()
        {
            IActiveTextEditorInfo activeEditorInfo = View as IActiveTextEditorInfo;
            // An active text editor takes Select All first; only otherwise are all rows selected.
            if (activeEditorInfo != null && activeEditorInfo.IsEditorActive)
            {
                activeEditorInfo.ExecuteActiveEditorOperation(DataTransferOperation.SelectAll);
                return;
            }

            if (CollectionView != null)
                CollectionView.SelectAllItems();
        }

        public override void ProcessDataTransferObject(ViewDataDTO dataObject, object targetItem)
        {
            // The target item is ignored and the single-argument overload handles the data.
            ProcessDataTransferObject(dataObject);
        }

        public override string GetDataTransferObjectAsString(DataTransferOperation operation)
        {
            // The operation is ignored; the selected items are returned as text, or null without a
            // collection view.
            return CollectionView != null ? CollectionView.GetSelectedItemsAsText() : null;
        }

        protected void RefreshAllViews()
        {
            var applicationMode = IocContainer.Instance.GetContainer().Resolve<ApplicationModel>();
            // Starts the recursive refresh at the selected project window's top-level views.
            RefreshAllViews(applicationMode.ProjectWindows.Selected.Views);
        }
        
        private void RefreshAllViews( ViewWindowCollection views )
        {
            // Depth-first: each window's business controller is refreshed, then its child views
            // are visited recursively.
            foreach (ViewWindow viewWindow in views)
            {
                IColumnsView viewNavegador = viewWindow.UIInterface as IColumnsView;
                if (viewNavegador != null)
                {
                    IBusinessViewController businessViewController = viewNavegador.ViewController as IBusinessViewController;
                    if (businessViewController != null)
                        businessViewController.RefreshView();
                }

                RefreshAllViews(viewWindow.ChildViews);
            }
       }

       private void ViewLeave(object sender, EventArgs e)
       {
           // Stores the on-screen layout in the current presentation when the view loses focus, if
           // a presentation service exists.
           if(View.PresentationService != null)
               View.PresentationService.UpdatePresentationFromControl(View.ViewPresentationKey);
       }
    }
}
