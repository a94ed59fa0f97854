/*
 * Contract for a controller that owns one view, its data source and its commands, and holds child
 * controllers for drill-down levels. It combines change notification, data transfer and disposal
 * from its base interfaces, and declares a Disposing event. Members cover the command lifecycle
 * (register, enable, disable, unregister), row editing, drill-down navigation, totals,
 * user-defined and calculated fields, export and attachments.
 */
using DevExpress.XtraEditors;
using JalreRex.Domain;
using JalreRex.Commons;
using System;
using System.Collections.Generic;
using JalreRex.Gui.ViewControl;
using JalreRex.Gui.DataTransfer;
using JalreRex.Data.Services.UserDefinedFields;
using JalreRex.Data.Services.UserDefinedFields.Expressions;
using JalreRex.Commons.Services.Expressions;
using JalreRex.Presentation;
using JalreRex.Gui.ViewPresentation;
namespace JalreRex.Gui
{
public interface IController : INotifiableController, IDataTransferHandler, IDisposable
{
    /// <summary>
    /// Listeners receive a DisposingControllerEventsArg; IsDisposing is a separate query on the
    /// same contract.
    /// </summary>
    event EventHandler<DisposingControllerEventsArg> Disposing;
    /// <summary>
    /// The key the controller is registered under in the ControllerContainer.
    /// </summary>
    string Id { get; }
    /// <summary>
    /// Descriptor of the view the controller shows.
    /// </summary>
    ViewDescriptorInfoStruct ViewDescriptor { get; }
    /// <summary>
    /// Builds the controller's view and commands for the given drill-down level.
    /// </summary>
    void InitComponents(int level);

    ProjectContext ProjectContext { get; set; }
    IView View { get; set; }
    ViewInfo ViewInfo { get; set; }
    bool SelectedController { get; set; }
    /// <summary>
    /// Drill-down depth; InitComponents also takes a level argument.
    /// </summary>
    int Level { get; set; }
    string ControllerId { get; set; }
    List<IController> Controllers { get; set; }
    List<string> viewDTOV { get; set; }
    string PreviousSelectedController { get; set; }
    bool IsDrillDown { get; set; }
    bool IsDrillDownShown { get; }
    bool DrillDownAfterInsert { get; }

    void EnableCommands();
    void RemoveController(IController controller);
    void EnterView();
    void ChangeDrillDownPresentaionStyle(PresentationStyleArgs e);
    /// <summary>
    /// Takes the DevExpress XtraForm that hosts the view.
    /// </summary>
    void Show(XtraForm parent);
    void UnRegisterCommands();
    void DisableCommands();
    void RegisterCommands();
    void LoadDataSource();
    void RefreshDataSource();
    /// <summary>
    /// Constraints require DomainEntity to derive from Entity and ViewEntity to implement
    /// IEntityDTO; fields is a list of property names.
    /// </summary>
    void TransferValuesFromDTO<DomainEntity, ViewEntity>(IEnumerable<string> fields, ViewEntity obj)
        where DomainEntity : Entity
        where ViewEntity : IEntityDTO;

    object CreateItem();
    void UpdateRow();
    void DeleteItem();
    void ShowPrintPreviewDialog();
    void EditItem();
    void LeaveView();
    bool CancelShowView();
    void AddControllersRange(IEnumerable<IController> controllers);
    void OpenDrillDown();
    void CloseDrillDown();
    void UpdateDrillDown();
    void SaveDrillDown();
    void SetViewsDTOV(IList<string> viewsDTOVList);
    /// <summary>
    /// The parent link is set and read through this method and GetParentController, not through a
    /// property.
    /// </summary>
    void SetParentController(IController value);
    IController GetParentController();
    void SetFocusedViewController();
    void SlideDrillDown(string direction);
    List<TotalTipoRecurso> GetTotals();
    void SetViewType(int viewId);
    void UpdateParentTotals();
    Dictionary<string, Argument> GetCurrentObjectProperties();
    void RegisterUserDefinedFields(IList<IUserDefinedField> fileds);
    /// <summary>
    /// Takes an object with user-defined fields and returns one of the same interface type.
    /// </summary>
    IUserDefinedFields EvaluateCalculatedFields(IUserDefinedFields obj);
    void ShowSelectedItem(int id);
    bool IsDisposing();
    void EvaluateCalculatedFieldsInit();
    object GetExportDataSource(string viewDescriptorText, bool exportAll);
    string GetExportParentIdProperty();
    object GetExportDistro(int scale, int typeDistro);
    void CommandsCanExecuteRefresh();
    void RegisterUnLockedCommands();
    void UnRegisterLockedCommands();
    /// <summary>
    /// Permission is checked by a numeric command id.
    /// </summary>
    bool CheckUserPermission(int commandId);
    void DisableEdit();
    bool ExistsKeyword(string keyword);
    /// <summary>
    /// Only the type arguments are given; the method takes no value arguments.
    /// </summary>
    void AttachFile<TDomainEntity, TViewEntity>();
    void ShowAttached(Entity entity);
    void UpdateProcessInformation();
    void ChangeReliability();
    void Closing();
}
}
