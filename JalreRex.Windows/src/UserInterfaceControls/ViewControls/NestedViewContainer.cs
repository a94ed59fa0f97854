namespace JalreRex.Windows.UserInterfaceControls.ViewControls {
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Views;
    using Button = DevExpress.XtraEditors.SimpleButton;
    using Control = System.Windows.Forms.Control;

    /// <summary>
    /// para usar con views
    /// </summary>
    [ToolboxItem(false)]
    public class NestedViewContainer : SplitContainer, INestedViewContainer<NestedViewContainer> {
        #region Miembros de servicio

        /// <summary>
        /// Parent and child links make the containers a single chain, each level holding at most
        /// one child in Panel2.
        /// </summary>
        private NestedViewContainer parentContainer;
        private NestedViewContainer childContainer;
        private bool isActivePanel;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        /// <summary>
        /// User paint, double buffering and painting everything in WM_PAINT reduce flicker when
        /// panels open, close or resize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public NestedViewContainer() {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.ContainerControl, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
        }
        #endregion

        #region Miembros de propiedad
        public NestedViewContainer ParentContainer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return parentContainer; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { parentContainer = value; }
        }

        public NestedViewContainer ChildContainer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return childContainer; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { childContainer = value; }
        }
        public bool IsActiveContainer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.isActivePanel; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { this.isActivePanel = value;; }
        }
        #endregion

        #region Metodos 

        /// <summary>
        /// Agrega un nuevo hijo a la estructura de paneles anidados.
        /// </summary>
        /// <param name="container"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]public void AddChild(NestedViewContainer container, NestedViewContainer newChild) {
            // Only the first child is attached. A later call keeps the existing child and ignores
            // newChild, but still reopens Panel2.
            if (ChildContainer == null) {
            	newChild.Dock = DockStyle.Fill;
                this.Panel2.Controls.Add(newChild);
                childContainer = newChild;
                childContainer.ParentContainer = this;
            }      
            // Panel2 is expanded on every call, so a collapsed panel that already has a child
            // becomes visible again.
            this.Panel2.SuspendLayout();
            this.Panel2Collapsed = false;        	
            this.Panel2.ResumeLayout(true);
            this.Panel2.Focus();
        }
        /// <summary>
        /// Cierra y elimina el panel hijo del panel contenedor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public void CloseChild() {
            // Hiding the container while Panel2 collapses and the child is removed avoids
            // repainting a half-removed layout. Show and Update then repaint once.
            if (this.ChildContainer != null) {
                this.Hide();
                this.Panel2Collapsed = true;
                this.Panel2.Controls.Remove(this.ChildContainer);
                
                // The child is disposed with its own child chain, so the references are cleared to
                // keep later searches from walking into disposed controls.
                this.ChildContainer.Dispose();
                this.ChildContainer = null;
                
                this.Show();
                this.Update();
            }
        }

        /// <summary>
        /// Permite cerrar un panel, en caso de que sea nulo el padre. lo cierra.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public void CloseContainer() {
            // A nested container asks its parent to remove and dispose it. The root has no parent,
            // so it disposes itself.
            if (this.ParentContainer != null)
                this.ParentContainer.CloseChild();
            else
                base.Dispose();
        }

        /// <summary>
        /// Indica si es o no el panel root.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]public bool IsRootContainer() {
            return this == GetRootContainer();
        }
        /// <summary>
        /// Permite definir cual es el root container
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]public NestedViewContainer GetRootContainer() {
            // Walks up the parent links. A container with no parent is its own root.
            NestedViewContainer dad = ParentContainer;
            NestedViewContainer dadRoot = this;
            
            while (dad != null) {
                dadRoot = dad;
                dad = dad.ParentContainer;
            }
            return dadRoot;
        }
        /// <summary>
        /// establece cual es el container, no entiendo bien el sgnificado de esto.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public NestedViewContainer SetActiveContainer() {
            // Returns the first container marked active below the root, checked top to bottom. The
            // root itself is returned when none is marked, even if the root is not marked.
            var root = GetRootContainer();
            var currentChild = root.ChildContainer;
            while (currentChild != null) {
                if (currentChild.IsActiveContainer) return currentChild;
                currentChild = currentChild.ChildContainer;
            }
            return root;
        }
        /// <summary>
        /// hace la busqueda del contendor indicado por el nombre de este en la estructura de panles anidados
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public NestedViewContainer FindContainer(string name) {
            // The root's own name is never compared. When no descendant matches, the root is
            // returned, so callers cannot tell a miss from a hit on the root.
            var root = GetRootContainer();
            var currentChild = root.ChildContainer;
            while (currentChild != null) {
                if (currentChild.Name == name) return currentChild;
                currentChild = currentChild.ChildContainer;
            }
            return root;
        }

        /// <summary>
        /// Sirve para contar los container que tiene el panel.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]public int ContainerCount() {
            // Starts at one for the root and adds one per descendant. A three-level chain gives 3.
            var result = 1;
            var currentChild = GetRootContainer().ChildContainer;
            while (currentChild != null) {
                result++;
                currentChild = currentChild.ChildContainer;
            }
            return result;
        }
        /// <summary>
        /// Permite guardar los tamaños indicados en los container dentro del panel 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public void AdjustAllContainers(NestedViewContainer container) {
            // Adjusts the given container and every descendant below it, but no ancestor.
            NestedViewContainer dad = container;
            NestedViewContainer child = dad.ChildContainer;
            dad.AdjustContainer();
            while (child != null) {
                child.AdjustContainer();
                child = child.ChildContainer;
            }
        }
        /// <summary>
        /// permite ajustar un contendor dentro del panel
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public void AdjustContainer() {
            this.SuspendLayout();
            // Puts the splitter at half the height. A height of 478 gives a splitter distance of
            // 239.
            this.SplitterDistance = this.Height / 2;
            this.ResumeLayout(true);
        }
       
        /// <summary>
        /// libera todos los recursos tomados
        /// </summary> 
        [MethodImpl(MethodImplOptions.NoInlining)]protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de componentes

        [MethodImpl(MethodImplOptions.NoInlining)]private void InitializeComponent() {
            this.SuspendLayout();
            this.Orientation = Orientation.Horizontal;
            this.Panel1MinSize = 100;
            this.Size = new System.Drawing.Size(721, 478);
            this.SplitterDistance = 150;
            this.SplitterWidth = 5;
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
