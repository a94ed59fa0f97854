/*
 * Wraps a BasicView and forwards nearly every member to it, so the decorator can take the view's
 * place. Text, ViewDescriptor and FocusedColumn read and write straight through to the wrapped
 * view, so both objects share one descriptor. InitPresentation chooses a presentation from the
 * main component's data and from the descriptor, then applies it to the main component and to the
 * decorator. GetMainComponent only returns the wrapped view's component when the type of the
 * descriptor's data source is allowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using JalreRex.Commons;
using JalreRex.Gui.DataTransfer;
using JalreRex.Gui.ViewPresentation;
using JalreRex.Presentation;
using DevExpress.XtraBars.Docking;

namespace JalreRex.Gui
{
    /// <summary>
    /// Keeps this class out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class FormatedViewDecorator : BasicView
    {
        /// <summary>
        /// Receives almost every call and is disposed together with the decorator.
        /// </summary>
        protected readonly BasicView view;
        protected string selectedColumn;

        public FormatedViewDecorator(BasicView view)
        {
            this.view = view;
        }

        #region Nuevos Datos     

        public override string Text
        {
            get { return view.Text; }
            set { view.Text = value; }
        }

        public override IController GetController()
        {
            return view.GetController();
        }

        /// <summary>
        /// InitPresentation sets this property, so the new descriptor is stored on the wrapped
        /// view.
        /// </summary>
        public override ViewDescriptorInfoStruct ViewDescriptor
        {
            get { return view.ViewDescriptor; }
            set { view.ViewDescriptor = value; }
        }

        public override string FocusedColumn
        {
            get { return view.FocusedColumn; }
            set { view.FocusedColumn = value; }
        }

        public override void BeforeShow()
        {
            view.BeforeShow();
        }

        /// <summary>
        /// The wrapped view gets the data first; AssignControls then works against the new state.
        /// </summary>
        public override void SetDataSource(BindingSource bindingSource)
        {
            view.SetDataSource(bindingSource);
            AssignControls();
        }

        public override void InitPresentation()
        {
            // The main component must be a JalreRex.Presentation.Control, or the cast throws. Its
            // BenchPress and BenchNum build the starting presentation, which is also the fallback
            // below.
            IControlPresentation controlPresentation = new ControlPresentation(((JalreRex.Presentation.Control)view.GetMainComponent()).BenchPress,
                ((JalreRex.Presentation.Control)view.GetMainComponent()).BenchNum);

            // When PresentationNameList is 0, the descriptor named DEFAULT_KEY is used and stored
            // as the default. The view descriptor is then rebuilt around
            // DefaultViewPresentationName and keeps its other fields.
            if (ViewDescriptor.ViewPresentationId.PresentationNameList == 0)
            {
                controlPresentation = controlPresentation.Presentation.Descriptor.FirstOrDefault(e => e.Name.Equals(Constants.DEFAULT_KEY)) ?? controlPresentation;
                DefaultViewPresentation = controlPresentation;
                ViewDescriptor = new ViewDescriptorInfoStruct(ViewDescriptor.Id, ViewDescriptor.ControllerId, ViewDescriptor.SubViews,
                                                                                viewPresentationId: new ViewPresentationInfo(DefaultViewPresentationName),
                                                                                dataSource: ViewDescriptor.DataSource, viewInfo: ViewDescriptor.ViewInfo);
            }
            else
            {
                // Otherwise a descriptor is matched by the number's text; for example, 3 looks for
                // a descriptor named "3". With no match, the starting presentation is kept.
                controlPresentation = controlPresentation.Presentation.Descriptor.FirstOrDefault(e => e.Name.Equals(ViewDescriptor.ViewPresentationId.PresentationNameList.ToString())) ?? controlPresentation;
            }

            // Each call replaces the shared ResourceLoader.Instance with a new loader.
            ResourceLoader.Instance = new ResourceLoader();

            // This calls the decorator's own GetMainComponent, which can return null when the data
            // source type is not allowed.
            PresentationManager.ApplyPresentation(GetMainComponent(), controlPresentation, ResourceLoader.Instance);
            PresentationManager.ApplyPresentation(this, controlPresentation, ResourceLoader.Instance);
        }

        public override object GetMainComponent()
        {
            // The data source is boxed and its runtime type is looked up as a key in
            // AllowedMainComponentsTypes; a null DataSource throws here.
            return AllowedMainComponentsTypes.ContainsKey(((object)ViewDescriptor.DataSource).GetType()) ? view.GetMainComponent() : null;
        }

        public override void OpenViewManager()
        {
            view.OpenViewManager();
        }

        public override void ShowDrillDown()
        {
            view.ShowDrillDown();
        }

        public override void FocusMainComponent()
        {
            view.FocusMainComponent();
        }

        public override void UpdateRow()
        {
            view.UpdateRow();
        }

        public override IList<BarItem> GetBarButtons()
        {
            return view.GetBarButtons();
        }

        /// <summary>
        /// Returns the selectedColumn field as it is; subclasses can override this.
        /// </summary>
        protected virtual string GetSelectedColumn()
        {
            return selectedColumn;
        }

        public override object GetSelectedItem()
        {
            return view.GetSelectedItem();
        }

        public override void SetLastRow(int index)
        {
            view.SetLastRow(index);
        }

        public override void InitPopupMenu()
        {
            view.InitPopupMenu();
        }

        public override void InitDragDrop()
        {
            view.InitDragDrop();
        }

        public override void InitDockManager()
        {
            view.InitDockManager();
        }

        public override T[] GetSelectedItems<T>()
        {
            return view.GetSelectedItems<T>();
        }

        public override string GetSelectedItemsAsText()
        {
            return view.GetSelectedItemsAsText();
        }

        public override IActiveTextEditorInfo ActiveEditorInfo
        {
            get { return view.ActiveEditorInfo; }
        }

        public override List<string> GetActiveFields()
        {
            return view.GetActiveFields();
        }

        public override void SaveFocus()
        {
            view.SaveFocus();
        }

        public override void RestoreFocus()
        {
            view.RestoreFocus();
        }

        /// <summary>
        /// The wrapped view is disposed before the base class cleans up the decorator.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            view.Dispose();

            base.Dispose(disposing);
        }

        #endregion Nuevos Datos

        public override JalreRex.Presentation.ControlPresentation GetViewPresentation()
        {
            return view.GetViewPresentation();
        }

        public override void OnFormatoColumna(object sender, EventArgs e)
        {
            view.OnFormatoColumna(sender, e);
        }

        public override void SetController(IController icontroller)
        {
            // The controller is set on the wrapped view first, then AssignControls runs.
            view.SetController(icontroller);

            AssignControls();
        }

        /// <summary>
        /// Metodo real que lanza la validacion
        /// </summary>
        public override void DoValidateEditors()
        {
            ((JalreRex.Presentation.Control)view.GetMainComponent()).DoValidate();
        }

        /// <summary>
        /// Only calls GetMainComponent, so the data source type check runs after a data source or
        /// controller is set; the returned component is not stored.
        /// </summary>
        private void AssignControls()
        {
            GetMainComponent();
        }

        /// <summary>
        /// Gives callers the inner view itself rather than the decorator.
        /// </summary>
        public override JalreRex.Gui.IView GetDecoratedView()
        {
            return view;
        }

        public override void BeforePopupMenu(object sender, CancelEventArgs e)
        {
            view.BeforePopupMenu(sender, e);
        }

        public override void ShowSelectedItem(int id)
        {
            view.ShowSelectedItem(id);
        }

        public override void SelectAllItems()
        {
            view.SelectAllItems();
        }
    }
}
