using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using JalreRex.Commons.Localization;
using JalreRex.Data.Services;
using JalreRex.Data.Services.UserDefinedFields;
using JalreRex.Data.Services.UserDefinedFields.Expressions;
using JalreRex.Commons.Services.Expressions;
using JalreRex.Domain;
using JalreRex.Gui.DataTransfer;
using JalreRex.Gui.ViewControl;

namespace JalreRex.Gui
{
    /// <summary>
    /// Hidden from the designer toolbox, so it is meant to be used as a base class or created in
    /// code rather than dropped onto a form.
    /// </summary>
    [ToolboxItem(false)]
    public class BasicTreeListView : BasicView, IActiveTextEditorInfo

    {
        /// <summary>
        /// Protected so derived views can reach the tree control directly.
        /// </summary>
        protected JalreRex.Windows.UserInterfaceControls.ViewControls.JalreRexTreeControl treeList;
        public DevExpress.XtraBars.BarButtonItem barButtonAddGroup;
        public DevExpress.XtraBars.BarButtonItem barButtonItemAgregarNextLevel;
        
        private DevExpress.XtraTreeList.Blending.XtraTreeListBlending xtraTreeListBlending1;
        private JalreRex.Windows.UserInterfaceControls.ViewControls.DxTreeListState treeListState;
        private IList<TreeListNode> selectedNodes;
        private RepositoryItemButtonEdit udfImageRepository;
        /// <summary>
        /// Protected flags shared with derived views. Neither is set anywhere in this class.
        /// </summary>
        protected bool nodeChanged;
        protected bool updating;
        private IContainer components;
        #region Propiedades

        /// <summary>
        /// The getter always returns null and the setter discards its value, so assigning a column
        /// here has no effect.
        /// </summary>
        public override string FocusedColumn { get { return null; } set { } }
        public DrillDownView DrillDownView { get; }
        /// <summary>
        /// Always reports true. The setter ignores its value, so auto-focus on new nodes cannot be
        /// switched off through this property.
        /// </summary>
        public bool AutoFocusNewNode { get { return true; } set { } }
        /// <summary>
        /// Always null, and writes are discarded.
        /// </summary>
        public object FocusedKeyId { get { return null; } set { } }

        /// <summary>
        /// Always true and read-only, so anything that asks whether a text editor is active always
        /// gets a yes.
        /// </summary>
        public bool IsEditorActive { get; } = true;
        /// <summary>
        /// Never assigned here, so it reads as null.
        /// </summary>
        public string SelectedText { get; }

        /// <summary>
        /// Accepts any operation and performs nothing, so transfer commands on this view have no
        /// effect.
        /// </summary>
        public void ExecuteActiveEditorOperation(DataTransferOperation operation)
        {
           
        }

        #endregion

        public BasicTreeListView()
        {
           
        }

        public override void BeforeShow()
        {
        }

        #region Metodos de BasicView
        

        public override void ColumnBestFit()
        {
            
        }
        

        public override void ColumnChooser()
        {
           
        }


        /// <summary>
        /// The binding source passed in is not kept, so the tree shows no data from it.
        /// </summary>
        public override void SetDataSource(BindingSource bindingSource)
        {
          
        }


        public override IList<DevExpress.XtraBars.BarItem> GetBarButtons()
        {
            // Null means no bar buttons. Callers that add these to a bar must test for null first.
            return null;
        }

        public override object GetMainComponent()
        {
            // Null here means no main component is exposed. Code that focuses or docks the result
            // must allow for that.
            return null;
        }

        public override void SaveFocus()
        {
          
        }

        public override void RestoreFocus()
        {
           
        }

        public override Dictionary<string, Argument> GetCurrentObjectProperties()
        {
            // Callers receive null, not an empty dictionary, so lookups need a null check.
            return null;
        }

        public override object GetSelectedItem()
        {
            // Null means no selected item, even when nodes are focused in the tree.
            return null;
        }

        public override T[] GetSelectedItems<T>()
        {
            // The result is null, not an empty array, so callers must check for null before
            // reading Length or looping.
            return null;
        }

        public override string GetSelectedItemsAsText()
        {
            // Null, not an empty string, so callers must check for null before concatenating or
            // measuring.
            return null;
        }

        public override void DoValidateEditors()
        {
          
        }

        public override void UpdateRow()
        {
          
        }

        public override void InitPopupMenu()
        {
        
        }

        public override void InitDragDrop()
        {
        }

        public override void FocusNextItem(string direction)
        {
          
        }

        public override void FocusMainComponent()
        {
           
        }

        public override void PostChanges()
        {
          
        }
      

        public override void ShowSelectedItem(int id)
        {
           
        }

        public override void SelectAllItems()
        {
          
        }
        #endregion
        #region Metodos de Vista

        /// <summary>
        /// Derived views may override this to commit pending edits before an action. The base
        /// version does nothing.
        /// </summary>
        public virtual void SaveChangesBeforeAction()
        {
          
        }

        /// <summary>
        /// Begins the update.
        /// </summary>
        public virtual void BeginUpdate()
        {
           
        }
        /// <summary>
        /// Ends the update.
        /// </summary>
        public virtual void EndUpdate()
        {
           
        }

        public virtual void LockWindow()
        {
            
        }

        public virtual void UnLockWindow()
        {
            
        }

        /// <summary>
        /// Derived views override these to enable or disable the add-group commands. In the base
        /// class the flag is ignored.
        /// </summary>
        public virtual void EnableNewGroup(bool canExecute)
        {
        }
        
        public virtual void EnableNewGroupNextLevel(bool canExecute)
        {
        }

        /// <summary>
        /// The editor and decimal count are ignored, so the editor keeps its current format.
        /// </summary>
        public void ConfigurarFormatoEnEditores(RepositoryItemTextEdit editorDeTexto, int cantidadDecimales)
        {
            
        }

        #endregion

        #region Metodos de arbol

        
        public virtual void SetFocusedNode(ITreeEntity item)
        {
      
        }
        /// <summary>
        /// initialize the tree state
        /// </summary>
        /// <param name="name">tree name</param>
        /// <param name="projectId">current project</param>
        public virtual void InitTreeState(string name, string projectId)
        {
            
        }
        /// <summary>
        /// do operation over a nodes level
        /// </summary>
        /// <param name="expander">determine expand or collapse node</param>
        public virtual void HacerOperacionSobreNodos(bool expander, bool operarHijos)
        {
           
        }

        public virtual void MostrarNodosEnPrimerNivel()
        {
            
        }
        public virtual void MostrarNodosTipoAgrupador(JalreRex.Windows.UserInterfaceControls.ViewControls.CalculateEsAgrupadorDelegate esAgrupador)
        {
            
        }
        public virtual void HacerOperacionSobreNodosArbolCompleto(bool expander, bool operarHijos)
        {
           
        }

        /// <summary>
        /// Overridable form keyed by tree name and project. The parameterless SaveTreeState is not
        /// virtual and does not call this one.
        /// </summary>
        public virtual void SaveTreeState(string name, string projectId)
        {
           
        }

        /// <summary>
        /// Not virtual, so derived views cannot replace it. It performs no work in this class.
        /// </summary>
        public void SaveTreeState()
        {
           
        }

        /// <summary>
        /// Not virtual, so derived views cannot replace it. It performs no work in this class.
        /// </summary>
        public void LoadTreeState()
        {
        
        }

        public void CrearIndices()
        {
           
        }

        public void ClearTreeState()
        {
        
        }

        /// <summary>
        /// Overload that takes a target level. Like the two-argument form, it has no effect here
        /// unless a derived view overrides it.
        /// </summary>
        public virtual void HacerOperacionSobreNodos(bool expander, bool operarHijos, int nivel)
        {
           
        }
        #endregion

        public virtual void SaveNodeDataChanges(object sender, SetFocusedNodeEventArgs e)
        {
            
        }
        
        public void DisableEdit()
        {
            
        }

        public void HabilitarFindPanel()
        {
            
        }

        public void HabilitarFiltrosAutomaticos()
        {
         
        }

        public void ShowFilterEditor()
        {
          
        }

        #region Eventos

        /// <summary>
        /// Treelists the validate node.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ValidateNodeEventArgs"/> instance containing the event data.</param>
        protected virtual void TreeListValidateNode(object sender, ValidateNodeEventArgs e)
        {
            
        }
        /// <summary>
        /// Barbuttons the item agregar next level item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        protected virtual void BarButtonItemAgregarNextLevelItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        
        }
        /// <summary>
        /// Barbuttons the add group item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        protected virtual void BarButtonAddGroupItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
           
        }

        /// <summary>
        /// Trees the list get select image.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="GetSelectImageEventArgs"/> instance containing the event data.</param>
        protected virtual void TreeListGetSelectImage(object sender, GetSelectImageEventArgs e)
        {
           
        }
        /// <summary>
        /// Trees the list double click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void TreeListDoubleClick(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Trees the list validating editor.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs"/> instance containing the event data.</param>
        protected virtual void TreeListValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
      
        }
        /// <summary>
        /// Treelists the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="GetCustomNodeCellEditEventArgs"/> instance containing the event data.</param>
        protected virtual void TreeListCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
           
        }

        /// <summary>
        /// Treelists the focused node changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FocusedNodeChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void TreeListFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
          
        }
        /// <summary>
        /// Treelists the click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void TreeListClick(object sender, EventArgs e)
        {
          
        }
        #endregion

        #region Metodos

        private void InitPopUpMenu()
        {
           
        }
        
        private void TreeListEnter(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Gets the child nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        private void getChildNodes(TreeListNodes nodes)
        {
        
        }
        /// <summary>
        /// Obtener los nodos en primer nivel.
        /// </summary>
        /// <returns></returns>
        private TreeListNodes ObtenerNodosEnPrimerNivel()
        {
            // Returns null, not an empty TreeListNodes collection.
            return null;
           
        }

        private TreeListNodes ObtenerNodosSeleccionados()
        {
            // Returns null, not an empty collection, even when nodes are selected.
            return null;
        }

        private void TreeListShownEditor(object sender, EventArgs e)
        {
        
        }
        /// <summary>
        /// Trees the list custom draw node indicator.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CustomDrawNodeIndicatorEventArgs"/> instance containing the event data.</param>
        protected virtual void TreeListCustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
           
        }

        /// <summary>
        /// Calculas the ancho indicator.
        /// </summary>
        /// <returns></returns>
        protected int CalculaAnchoIndicator(Graphics g)
        {
            // Returns 0 whatever the Graphics, so an indicator width taken from here is zero.
            return 0;
        }

        /// <summary>
        /// Alineas the izq.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="r">The rectangle.</param>
        /// <param name="location">The location.</param>
        /// <param name="g">The graphics.</param>
        /// <returns></returns>
        protected virtual Point AlinearIzq(String str, Rectangle r, Point location, Graphics g)
        {
            // Returns default(Point), which is (0, 0), regardless of the text, rectangle or
            // location given.
            return default(Point);

        }
        /// <summary>
        /// Treelists the focused node changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FocusedNodeChangedEventArgs"/> instance containing the event data.</param>
        private void FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
        
        }

        /// <summary>
        /// Befores the focus node.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTreeList.BeforeFocusNodeEventArgs"/> instance containing the event data.</param>
        private void BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
          
        }

        private void InitUdfErrorRepository()
        {
            
        }
        #endregion

        #region Miembros de IDisposable

        /// <summary>
        /// Releases the designer components and then runs base-class disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        
        #region Codigo generado por el diseñador de componentes
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        protected void InitializeComponent()
        {
           
        }
        #endregion
    }

    internal class SelectAllNodesOperation : TreeListOperation
    {
        private List<TreeListNode> selectedNodes;
        /// <summary>
        /// The constructor leaves selectedNodes unset, so it stays null.
        /// </summary>
        internal SelectAllNodesOperation()
        {
        }

        /// <summary>
        /// Called once per visited node. It records nothing, so SelectedNodes gains nothing from a
        /// traversal.
        /// </summary>
        public override void Execute(TreeListNode node)
        {
            
        }

        /// <summary>
        /// Returns null on every read and never the selectedNodes field, so callers must check for
        /// null before enumerating.
        /// </summary>
        internal List<TreeListNode> SelectedNodes => default(List<TreeListNode>);
    }

    internal class UdfErrorButton : RepositoryItemButtonEdit
    {
        public override DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo CreateViewInfo()
        {
            // Returns the view-info object created by the base button editor.
            return base.CreateViewInfo();
        }
    }
}
