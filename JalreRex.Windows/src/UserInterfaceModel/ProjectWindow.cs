/*
 * Represents a project document window that owns a collection of view windows and tracks which one
 * is selected. The view collection is created on first access, and at that moment this window
 * subscribes to its selection events and re-raises them as its own SelectedViewChanging and
 * SelectedViewChanged events. SelectedView reads and writes the same collection, so its changes
 * are reported the same way.
 */
using System;
using JalreRex.Windows.Core.EventArguments;

namespace JalreRex.Windows.UserInterfaceModel
{
    public class ProjectWindow : DocumentWindow, IParentElement
    {
        #region Fields

        private ViewWindowCollection _views;
        private Int32 _projectTypeId;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// No UI interface object is passed to the base window; the project type id is fixed after
        /// construction.
        /// </summary>
        public ProjectWindow(String name, String title, Int32 projectTypeId) : base(name, title, null)
        {
            this._projectTypeId = projectTypeId;
        }

        #endregion Constructors

        #region Properties

        public Int32 ProjectTypeId
        {
            get
            {
                return this._projectTypeId;
            }
        }

        public ViewWindow SelectedView
        {
            get { return this.Views.Selected; }
            set { this.Views.Selected = value; }
        }

        /// <summary>
        /// Handlers are attached only here, once, when the collection is first built; a collection
        /// put into _views any other way would not relay its events.
        /// </summary>
        public ViewWindowCollection Views
        {
            get
            {
                if (this._views == null)
                {
                    this._views = new ViewWindowCollection();
                    this._views.SelectedIndexChanged += new DataEventHandler<ViewWindow>(this._views_SelectedIndexChanged);
                    this._views.SelectedIndexChanging += new DataEventHandler<ViewWindow>(this._views_SelectedIndexChanging);
                }
                return this._views;
            }
        }

        #endregion Properties

        #region Events

        public event EventHandler SelectedViewChanging;
        public event EventHandler SelectedViewChanged;
     

        #endregion Events

        #region Methods


        public ViewWindow FindViewWindow(String name)
        {
            return this.Views.FindViewWindow(name);
        }

        /// <summary>
        /// The ViewWindow carried by the collection's event is dropped; listeners receive
        /// EventArgs.Empty and must read SelectedView themselves.
        /// </summary>
        private void _views_SelectedIndexChanging(object sender, DataEventArgs<ViewWindow> e)
        {
            this.OnSelectedViewChanging(EventArgs.Empty);
        }

        protected virtual void OnSelectedViewChanging(EventArgs e)
        {
            if (this.SelectedViewChanging != null)
            {
                this.SelectedViewChanging(this, e);
            }
        }

        private void _views_SelectedIndexChanged(object sender, DataEventArgs<ViewWindow> e)
        {
            this.OnSelectedViewChanged(EventArgs.Empty);
        }

        protected virtual void OnSelectedViewChanged(EventArgs e)
        {
            if (this.SelectedViewChanged != null)
            {
                this.SelectedViewChanged(this, e);
            }
        }

        #endregion Methods

        #region IParentElement Members

        /// <summary>
        /// Exposes the views as this window's children in the element tree.
        /// </summary>
        IElementCollection IParentElement.Items
        {
            get
            {
                return this.Views;
            }
        }

        #endregion IParentElement Members
    }
}
