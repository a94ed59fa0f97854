/*
 * A BasicView subclass that holds another BasicView and overrides BasicView's members with fixed
 * results. Most of them return null or do nothing, and CanShowFormatRow reports true. The one
 * method with logic, AssignControls, takes the user-defined fields from the controller. When at
 * least one field belongs to one of five listed entity types, it calls InitDockManager and then
 * SetPersonalizedColumnsProperties, both of which the grid and tree list subclasses can override.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using JalreRex.Data.Services.UserDefinedFields;
using JalreRex.Gui.DataTransfer;
using JalreRex.Gui.ViewControl;
using JalreRex.Presentation;

namespace JalreRex.Gui
{
    /// <summary>
    /// Utilizado para añadir métodos para mostrar campos definidos por el usuario
    /// en las vistas grid y treelist de Devexpress
    /// </summary>
    [ToolboxItem(false)]
    public class ViewWithUDFDecorator : BasicView
    {
        #region Attributes

        /// <summary>
        /// The wrapped view passed to the constructor; it is protected so subclasses can reach it.
        /// </summary>
        protected BasicView view;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor que inicializa el decorador
        /// </summary>
        public ViewWithUDFDecorator(BasicView view)
        {
            this.view = view;
        }

        #endregion Constructors

        #region Properties

        public override bool CanShowFormatRow
        {
            get { return true; }
        }
        public override string FieldNameConceptoCompare
        {
            get { return null; }
        }

        public override object ValueConceptoCompare
        {
            get { return null; }
        }

        public override string FieldNameNivelCompare
        {
            get { return null; }
        }

        /// <summary>
        /// The getter returns null and the setter discards the value, so text assigned to this view
        /// is not kept.
        /// </summary>
        public override string Text
        {
            get { return null; }
            set { }
        }
        #endregion

        #region functions
        /// <summary>
        /// The controller passed here is neither stored nor returned. AssignControls reads the
        /// inherited Controller property instead.
        /// </summary>
        public override void SetController(IController icontroller) {}
        public override IController GetController() { return null; }
        public override void DoValidateEditors() { }
        
        #endregion functions

        #region Implementation ICountableView

        public override ViewPresentation.ViewDescriptorInfoStruct ViewDescriptor
        {
            get { return null; }
            set { }
        }
        public override string FocusedColumn
        {
            get
            {
                return null;
            }
            set { }
        }

        public override void InitPresentation() { }
        public override void GridPanelUpdate() { }
        public override void ColumnBestFit() { }
        public override void ColumnChooser() { }
        public override void ClearGridGroup() { }
        public override void FocusForm() { }
        public override void ShowColumnAutoFilter() { }
        public override void ShowColumnSorting() { }

        #endregion Implementation ICountableView

        public override IActiveTextEditorInfo ActiveEditorInfo
        {
            get { return null; }
        }
        public override System.Collections.Generic.List<string> GetActiveFields()
        {
            return null;
        }
        public override void BeforeShow() { }

        /// <summary>
        /// Hook that AssignControls calls last with the controller's fields. It is empty here, and
        /// subclasses put their column setup in it.
        /// </summary>
        protected virtual void SetPersonalizedColumnsProperties(System.Collections.Generic.IEnumerable<IUserDefinedField> userDefinedFields)
        {
        }
        /// <summary>
        /// The controller must be a ViewWithUDFBusinessController, otherwise the cast throws
        /// InvalidCastException. Its fields are stored in Fields before any check is made.
        /// </summary>
        private void AssignControls()
        {
            var viewWithUDFBusinessController = (ViewWithUDFBusinessController)this.Controller;
            this.Fields = viewWithUDFBusinessController.UserDefinedFields;
            // A null or empty field list means there is nothing to show, and both hooks are
            // skipped.
            if (this.Fields == null || this.Fields.Count == 0)
                return;
            // Continues only if at least one field's entity type equals one of the five dictionary
            // entities. For example, a list whose fields all belong to other entities returns here
            // without touching the dock manager or the columns.
            if (!this.Fields.Any(field => (
                               field.UserDefinedEntityType == DictionaryManager.GetDictionaryEntity<Percepcion.Concepto>()
                               || field.UserDefinedEntityType == DictionaryManager.GetDictionaryEntity<Percepcion.ConceptoHistorico>()
                               || field.UserDefinedEntityType == DictionaryManager.GetDictionaryEntity<Percepcion.ConceptoGenerado>()
                               || field.UserDefinedEntityType == DictionaryManager.GetDictionaryEntity<Percepcion.Persona>()
                               || field.UserDefinedEntityType == DictionaryManager.GetDictionaryEntity<Percepcion.PersonaHistorico>())))
                return;
            // The dock manager is set up before the columns are customised. Both methods are
            // virtual, so the subclass overrides are the ones that run.
            this.InitDockManager();
            this.SetPersonalizedColumnsProperties(viewWithUDFBusinessController.UserDefinedFields);
        }

        /// <summary>
        /// Empty here, so any dock setup reached from AssignControls comes from an override in a
        /// derived class.
        /// </summary>
        public override void InitDockManager()
        {
        }

        public override void SetDataSource(BindingSource bindingSource)
        {
        }
        /// <summary>
        /// Only BasicView's own disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        public override object GetMainComponent() { return null; }

        public override void OpenViewManager() { }
        public override void ShowDrillDown() { }

        public override JalreRex.Presentation.ControlPresentation GetViewPresentation() { return null; }
        public override void FocusMainComponent() { }

        public override System.Collections.Generic.IList<DevExpress.XtraBars.BarItem> GetBarButtons() { return null; }

        public override void OnFilterEdition() { }

        public override void UpdateRow() { }

        public override object GetSelectedItem() { return null; }
        public override void SaveFocus() { }
        public override void RestoreFocus() {}
        public override void SetLastRow(int index) {}

        public override void InitPopupMenu() { }

        public override void InitDragDrop() { }

        /// <summary>
        /// Returns null rather than an empty array, so callers get null for the selection.
        /// </summary>
        public override T[] GetSelectedItems<T>() { return null; }

        public override string GetSelectedItemsAsText() { return null; }

        public override IView GetDecoratedView() { return null; }

        public override void BeforePopupMenu(object sender, System.ComponentModel.CancelEventArgs e) { }

        public override void ShowSelectedItem(int id) { }

        public override void SelectAllItems() { }
    }
}
