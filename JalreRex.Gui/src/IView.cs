/*
 * Enumerations for view kinds, drill-down position and presentation style, explorer node kinds and
 * tree expand or collapse modes, plus the view contract a controller drives. A view is paired with
 * its controller through SetController and GetController, receives data through a BindingSource,
 * and declares drill-down events alongside On methods of matching names. It also exposes
 * selection, focus, editor validation and dock layout state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalreRex.Domain;
using JalreRex.Gui.DataTransfer;
using JalreRex.Gui.UDFServices;
using JalreRex.Gui.ViewPresentation;
using JalreRex.Presentation;
using JalreRex.Data.Services.UserDefinedFields.Expressions;
using JalreRex.Commons.Services.Expressions;

namespace JalreRex.Gui
{
    public enum ViewType { Grid, Tree, Chart }
    public enum DrillDownLevel { First, Medium, Last }
    public enum DrillDownViewPresentationStyle { Image, Text, Tab }
    public enum ExplorerNodeType { Category, Group, View }
    public enum TiposDeExpansionyColapsadoDeTreeListNodes { ExpandirAgrupador, ExpandirAgrupadoryContenido, ExpandirTodoElArbol, ExpandirNivel,
                                                            ColapsarAgrupador, ColapsarAgrupadoryContenido, ColapsarTodoElArbol, ColapsaraNivel,
                                                            PrimerNivel, Agrupadores, Todo }

    public interface IView : IViewFormat, IDisposable
    {
        event EventHandler ExpandDrillDownHeader;
        event EventHandler<PresentationStyleArgs> IterarDrillDownPresentationStyle;
        event EventHandler DrillDown;

        #region Members
        IController GetController();
        #endregion
        #region Operations
        void Show();
        void SetController(IController controller);
        void BeforeShow();

        /// <summary>
        /// Takes a WinForms BindingSource rather than a raw list.
        /// </summary>
        void SetDataSource(BindingSource bindingSource);
        ViewDescriptorInfoStruct ViewDescriptor { get; set; }
        void FocusForm();
        void UpdateRow();

        object GetSelectedItem();
        void InitPopupMenu();
        void InitDragDrop();
        void InitDockManager();

        /// <summary>
        /// The caller chooses the element type of the returned array.
        /// </summary>
        T[] GetSelectedItems<T>();
        string GetSelectedItemsAsText();
        void ReadOnly(bool enabled);
        void ShowDrillDown();
        /// <summary>
        /// OnExpandDrillDownHeader, OnChangeDrillDownPresentationStyle and OnDrillDown sit beside
        /// the ExpandDrillDownHeader, IterarDrillDownPresentationStyle and DrillDown events.
        /// </summary>
        void OnExpandDrillDownHeader();
        void OnChangeDrillDownPresentationStyle(PresentationStyleArgs e);
        void OnDrillDown();
        IActiveTextEditorInfo ActiveEditorInfo { get; }
        string FocusedColumn { get; set; }
        List<string> GetActiveFields();
        IView GetDecoratedView();
        Dictionary<string, Argument> GetCurrentObjectProperties();
        void UpdateView();
        void PostChanges();
        object Parent { get; set; }
        void DoValidateEditors();
        void SetLastRow(int index);
        void FocusNextItem(string direction);
        ControlPresentation GetViewPresentation();
        void ShowSelectedItem(int id);
        void FocusMainComponent();
        /// <summary>
        /// Paired by name with RestoreFocus.
        /// </summary>
        void SaveFocus();
        void RestoreFocus();
        void SelectAllItems();
        void SaveDocksState();
        void LoadDocksState();
        #endregion
    }
}
