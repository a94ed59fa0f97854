/*
 * Implements IController for an open control project, where almost every member is an empty body
 * or returns a fixed value such as null, false or an empty collection. The members that act follow
 * a short sequence. ProjectContext must be set first, because Id, NotifierName and InitComponents
 * all read it. InitComponents then loads the project into a private field. EnableCommands and
 * DisableCommands toggle the view descriptor's active state and the selection flag, and
 * EnableCommands also hands the project to the shared Configuracion instance. Dispose only raises
 * Disposing with the controller's Id.
 */
namespace Opus.Control.Aplicacion.Services.Context
{
    using System;
    using System.Collections.Generic;
    using DevExpress.XtraEditors;
    using JalreRex.Commons.Services.Expressions;
    using JalreRex.Data.Services.UserDefinedFields;
    using JalreRex.Data.Services.UserDefinedFields.Expressions;
    using JalreRex.Domain;
    using JalreRex.Gui;
    using JalreRex.Gui.DataTransfer;
    using JalreRex.Gui.ViewPresentation;
    using Opus.Control.AdministradorReportes;
    using Opus.Control.Domain.Proyecto;

    /// <summary>
    /// The controller of an open control project: it carries the project's context, is kept in the
    /// ControllerContainer under the project session's id, and is the selected one while the
    /// project's window is active. Its view is the control report explorer, which shows no rows of
    /// its own, so the view and drill-down members do nothing.
    /// </summary>
    public class ProjectController : IController
    {
        /// <summary>
        /// Null until InitComponents runs. EnableCommands passes it on as is, so enabling first
        /// would set Configuracion's project to null.
        /// </summary>
        private CProyecto proyecto;

        /// <summary>
        /// Raised only from Dispose, carrying this controller's Id.
        /// </summary>
        public event EventHandler<DisposingControllerEventsArg> Disposing;

        public string Id
        {
            // Reading Id before ProjectContext is set throws NullReferenceException. The value is
            // whatever the context holds, so it changes if ProjectContext is replaced.
            get { return this.ProjectContext.Id; }
        }

        /// <summary>
        /// One descriptor per controller, created with the object; only EnableCommands and
        /// DisableCommands change its ActiveState here.
        /// </summary>
        public ViewDescriptorInfoStruct ViewDescriptor { get; } = new ViewDescriptorInfoStruct();

        public ProjectContext ProjectContext { get; set; }

        public IView View { get; set; }

        public ViewInfo ViewInfo { get; set; }

        public bool SelectedController { get; set; }

        public int Level { get; set; }

        public string ControllerId { get; set; }

        /// <summary>
        /// Starts empty and changes only through AddControllersRange and RemoveController; Dispose
        /// leaves it untouched.
        /// </summary>
        public List<IController> Controllers { get; set; } = new List<IController>();

        /// <summary>
        /// Null until SetViewsDTOV runs, which replaces it with a copy of the given list.
        /// </summary>
        public List<string> viewDTOV { get; set; }

        public string PreviousSelectedController { get; set; }

        public bool IsDrillDown { get; set; }

        public bool IsDrillDownShown
        {
            get { return false; }
        }

        public bool DrillDownAfterInsert
        {
            get { return false; }
        }

        public string NotifierName
        {
            // Same string as Id, so notifications for this controller are keyed by the project
            // context's Id.
            get { return this.Id; }
        }

        public IActiveTextEditorInfo ActiveEditorInfo
        {
            get { return null; }
        }

        /// <summary>
        /// Reads the project of the context's database, whose settings the reports take.
        /// </summary>
        public void InitComponents(int level)
        {
            this.Level = level;
            // The session is opened and disposed inside this block, so the project object stays in
            // use after its session has closed.
            using (var session = this.ProjectContext.ProjectDataContext.SessionProvider.OpenSession())
            {
                // UniqueResult yields null when the database has no CProyecto row and throws when
                // it has more than one, so the database is expected to hold a single project.
                this.proyecto = session.CreateCriteria<CProyecto>().UniqueResult<CProyecto>();
            }
        }

        /// <summary>
        /// The selected controller's view is the active one, and its project is the application's
        /// configured project.
        /// </summary>
        public void EnableCommands()
        {
            this.ViewDescriptor.ActiveState = true;
            this.SelectedController = true;
            // Configuracion.GetInstance() is shared state: the controller enabled last decides its
            // project, and DisableCommands does not clear it.
            Configuracion.GetInstance().Proyecto = this.proyecto;
        }

        public void DisableCommands()
        {
            this.ViewDescriptor.ActiveState = false;
            this.SelectedController = false;
        }

        public void Dispose()
        {
            // With no subscribers the null-conditional call does nothing. Dispose releases nothing
            // else, not even the child controllers.
            this.Disposing?.Invoke(this, new DisposingControllerEventsArg(this.Id));
        }

        public void Notify(bool changedData, string name)
        {
        }

        public bool Send()
        {
            return false;
        }

        public void ClearChangedIds()
        {
        }

        public ViewDataDTO GetDataTransferObject(DataTransferOperation operation)
        {
            return null;
        }

        public string GetDataTransferObjectAsString(DataTransferOperation operation)
        {
            return null;
        }

        public bool AllowDataTransferObject(object dataObject)
        {
            return false;
        }

        public void ProcessDataTransferObject(object dataObject)
        {
        }

        public void ProcessDataTransferObject(ViewDataDTO dataObject, object targetItem)
        {
        }

        public void RemoveController(IController controller)
        {
            // List.Remove drops the first matching entry by Equals and ignores a controller that
            // is not in the list.
            this.Controllers.Remove(controller);
        }

        public void EnterView()
        {
        }

        public void ChangeDrillDownPresentaionStyle(PresentationStyleArgs e)
        {
        }

        public void Show(XtraForm parent)
        {
        }

        public void UnRegisterCommands()
        {
        }

        public void RegisterCommands()
        {
        }

        public void LoadDataSource()
        {
        }

        public void RefreshDataSource()
        {
        }

        public void TransferValuesFromDTO<DomainEntity, ViewEntity>(IEnumerable<string> fields, ViewEntity obj)
            where DomainEntity : Entity
            where ViewEntity : IEntityDTO
        {
        }

        public object CreateItem()
        {
            return null;
        }

        public void UpdateRow()
        {
        }

        public void DeleteItem()
        {
        }

        public void ShowPrintPreviewDialog()
        {
        }

        public void EditItem()
        {
        }

        public void LeaveView()
        {
        }

        public bool CancelShowView()
        {
            return false;
        }

        public void AddControllersRange(IEnumerable<IController> controllers)
        {
            // Duplicates are kept; a null sequence throws ArgumentNullException.
            this.Controllers.AddRange(controllers);
        }

        public void OpenDrillDown()
        {
        }

        public void CloseDrillDown()
        {
        }

        public void UpdateDrillDown()
        {
        }

        public void SaveDrillDown()
        {
        }

        public void SetViewsDTOV(IList<string> viewsDTOVList)
        {
            // Because this is a copy, later changes to the caller's list do not reach viewDTOV; a
            // null list throws ArgumentNullException.
            this.viewDTOV = new List<string>(viewsDTOVList);
        }

        public void SetParentController(IController value)
        {
        }

        public IController GetParentController()
        {
            return null;
        }

        public void SetFocusedViewController()
        {
        }

        public void SlideDrillDown(string direction)
        {
        }

        public List<TotalTipoRecurso> GetTotals()
        {
            // A new empty list on each call, so callers may add to it without affecting later
            // results.
            return new List<TotalTipoRecurso>();
        }

        public void SetViewType(int viewId)
        {
        }

        public void UpdateParentTotals()
        {
        }

        public Dictionary<string, Argument> GetCurrentObjectProperties()
        {
            return new Dictionary<string, Argument>();
        }

        public void RegisterUserDefinedFields(IList<IUserDefinedField> fileds)
        {
        }

        public IUserDefinedFields EvaluateCalculatedFields(IUserDefinedFields obj)
        {
            // Returns the same object unchanged; no calculated field is evaluated.
            return obj;
        }

        public void ShowSelectedItem(int id)
        {
        }

        public bool IsDisposing()
        {
            // False even while Dispose is running.
            return false;
        }

        public void EvaluateCalculatedFieldsInit()
        {
        }

        public object GetExportDataSource(string viewDescriptorText, bool exportAll)
        {
            return null;
        }

        public string GetExportParentIdProperty()
        {
            return null;
        }

        public object GetExportDistro(int scale, int typeDistro)
        {
            return null;
        }

        public void CommandsCanExecuteRefresh()
        {
        }

        public void RegisterUnLockedCommands()
        {
        }

        public void UnRegisterLockedCommands()
        {
        }

        public bool CheckUserPermission(int commandId)
        {
            // Every command is allowed for this controller.
            return true;
        }

        public void DisableEdit()
        {
        }

        public bool ExistsKeyword(string keyword)
        {
            return false;
        }

        public void AttachFile<TDomainEntity, TViewEntity>()
        {
        }

        public void ShowAttached(Entity entity)
        {
        }

        public void UpdateProcessInformation()
        {
        }

        public void ChangeReliability()
        {
        }

        public void Closing()
        {
        }
    }
}
