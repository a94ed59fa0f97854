/*
 * Base controller for a view of type T. It links itself to the view, drives the view's setup and
 * supplies default clipboard behaviour. The first constructor creates a BaseViewContext, which
 * attaches itself to the view, then links the view back to this controller and records the topic
 * number. The second constructor adopts the view of an existing context. InitController subscribes
 * command handlers before loading custom type info. Copy, Cut and Paste go through a
 * ClipboardHelper built around this controller, but every Can query returns false, so
 * BaseViewCommandHandler keeps those commands disabled unless a subclass overrides them. Dispose
 * unlinks the controller and then disposes both the context and the view.
 */
using Castle.Windsor;
using Jalrerex.Container;
using JalreRex.Commons;
using JalreRex.Commons.Data;
using JalreRex.Commons.Services;
using JalreRex.Windows.Commands;
using JalreRex.Windows.ProjectContext;
using JalreRex.Windows.Views.DataTransfer;
using ViewDataDTO = JalreRex.Gui.DataTransfer.ViewDataDTO;
using ClipboardHelper = JalreRex.Gui.DataTransfer.ClipboardHelper;
using System;
using System.Collections.Generic;


namespace JalreRex.Windows.Views.Base
{
    public abstract class BaseViewController<T> : IViewController, IDataTransferHandler, IDisposable, ISupportDataTransfer where T : class, IView
    {
        #region Constructors and Destructors
        /// <summary>
        /// Holds the controlled view; Dispose resets it to null.
        /// </summary>
        public T view;
        private DataTransferOptions replaceOptions;
        /// <summary>
        /// Holds messages a subclass gathers while loading data; AfterShowView shows them only when
        /// the list exists and has entries.
        /// </summary>
        protected IList<string> LoadDataSourceLog;
        public BaseViewController(T view , int TopicNumber) {
            this.view = view;

            // The local variable is not used afterwards. The context's constructor assigns itself
            // to view.ViewContext, and that is how LoadCustomTypeInfo and Dispose find it later.
            var viewContext = new BaseViewContext<T>(view);
            view.ViewController = this;
            view.TopicNumber = TopicNumber;
        }
        
        public BaseViewController(IViewContext viewContext)
        {
            // This direct cast throws InvalidCastException if the context's view is not a T. This
            // constructor also leaves TopicNumber untouched.
            this.view = (T)viewContext.View;
            this.view.ViewController = this;
        }

        ~BaseViewController()
        {
            this.Dispose(false);
        }

        public virtual void MostrarControlOLE()
        { }


        #endregion

        #region Properties
        public T View
        {
            get { return this.view; }
        }
        #endregion

        #region Subscription methods
        protected virtual void SubscribeCommandHandlers()
        {
        
        }
        #endregion
        #region Data Loader
        /// <summary>
        /// Does nothing when there is no project context or no ProjectAduService. Otherwise it
        /// replaces the context's custom type info with the one the service builds from the
        /// context's descriptor info, so the view must already have a context.
        /// </summary>
        protected virtual void LoadCustomTypeInfo()
        {
            if (this.ProjectContext != null)
            {
                var adu = ((IProjectContextServiceProvider)this.ProjectContext).Find<ProjectAduService>();
                if (adu != null)
                {
                    this.View.ViewContext.ViewCustomTypeInfo = adu.GetViewCustomTypeInfo(this.View.ViewContext.ViewDescriptorInfo);
                }
            }
        }
        #endregion
        #region Methods

        #region IViewController Members
        IView IViewController.View
        {
            get { return (IView)this.view; }
        }

        public virtual void InitController()
        {
            // Command subscriptions happen first and the custom type info is loaded second.
            this.SubscribeCommandHandlers();
            this.LoadCustomTypeInfo();
        }

        public virtual void SetupView()
        {
            this.View.InitView();
        }

        public virtual void ShowView()
        {
            this.View.Focus();
        }

        public abstract int DocumentoOleVistaId { get; }

        public virtual IProjectContext ProjectContext { get; set; }

         
        #endregion

        #region IView Members
        public virtual void Transfer(ViewDataDTO parameters, object targetItem)
        {
           
        }

        public virtual void ActualizarIndicador()
        { }


        public virtual void AfterShowView()
        {
            if (this.LoadDataSourceLog != null && this.LoadDataSourceLog.Count > 0)
                this.View.ShowLogInformation(this.LoadDataSourceLog);
        }
        #endregion

        #region Disposig methods
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Order matters: the controller link is cleared, the context is disposed and then
        /// detached, and only then is the view disposed. The view's ViewContext must still be
        /// non-null when this runs.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.view.ViewController = null;
                this.view.ViewContext.Dispose();
                this.view.ViewContext = null;
                this.view.Dispose();
                this.view = default(T);
            }

        }
        #endregion
        #endregion

        #region IDataTransferHandler Members

        /// <summary>
        /// Copy and Cut differ only in the operation they pass to the clipboard helper.
        /// </summary>
        public virtual void Copy()
        {
            ClipboardHelper helper = new ClipboardHelper(this);
            helper.SetClipboard(DataTransferOperation.Copy);
        }

        public virtual void Cut()
        {
            ClipboardHelper helper = new ClipboardHelper(this);
            helper.SetClipboard(DataTransferOperation.Cut);

        }

        public virtual void Paste()
        {
            ClipboardHelper helper = new ClipboardHelper(this);
            helper.GetClipboard();
        }

        public virtual void SelectAll()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The false default leaves copy disabled for any controller that does not override it;
        /// CanCut, CanPaste and CanSelect behave the same way.
        /// </summary>
        public virtual bool CanCopy()
        {
            return false;
        }

        public virtual bool CanCut()
        {
            return false;
        }
       
        public virtual bool CanPaste()
        {
            return false;
        }
        public virtual bool CanSelect()
        {
            return false;
        }

        /// <summary>
        /// Returns whatever SetReplaceOptions last stored, or null if it was never called.
        /// </summary>
        public virtual DataTransferOptions GetReplaceOptions()
        {
            return this.replaceOptions;
        }
        public virtual void SetReplaceOptions(DataTransferOptions options)
        {
            this.replaceOptions = options;
        }

        /// <summary>
        /// Null when the view does not implement IActiveTextEditorInfo.
        /// </summary>
        public virtual IActiveTextEditorInfo ActiveEditorInfo
        {
            get
            {
                return this.View as IActiveTextEditorInfo;
            }
        }
        #endregion

        #region ISupportDataTransfer Members
        /// <summary>
        /// A null result means the base controller offers no data to transfer.
        /// </summary>
        public virtual ViewDataDTO GetDataTransferObject(DataTransferOperation operation)
        {
            return null;
        }
        public virtual string GetDataTransferObjectAsString(DataTransferOperation operation)
        {
            throw new NotImplementedException();
        }

        public virtual bool AllowDataTransferObject(object dataObject)
        {
            throw new NotImplementedException();
        }
        public virtual bool AllowCopyFromExcel(string datosExcel)
        {
            throw new NotImplementedException();
        }

        public virtual void ProcessDataTransferObject(ViewDataDTO dataObject, object targetItem)
        {
            throw new NotImplementedException();
        }

        public virtual void ProcessDataTransferObject(object dataObject)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Set construction de la vista
        public virtual void SetViewType(int type)
        {
        }
        #endregion
    }
}
