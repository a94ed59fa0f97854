/*
 * Holds the per-view state for one view: window id, descriptor info, custom type info and the
 * command handler. On construction it links itself both ways: it writes itself into the view's
 * ViewContext and installs a BaseViewCommandHandler, which receives this context back so its
 * commands can reach the view's controller. Most IViewContext members are implemented explicitly,
 * so they are reachable only through the interface. Dispose(true) only drops the view reference,
 * and the finalizer passes false, so it clears nothing.
 */
using Jalrerex.Container;
using JalreRex.Commons.Data;
using JalreRex.Windows.Commands;
using System;
using System.Windows.Forms;

namespace JalreRex.Windows.Views.Base
{
    public class BaseViewContext<T> : IViewContext, IDisposable where T : IView
    {
        #region Construction and destruction
        public BaseViewContext(T view)
        {
            view.ViewContext = this;
            this.view = view;

            this.SetCommandHandler(new BaseViewCommandHandler());
        }

        ~BaseViewContext()
        {
            this.Dispose(false);
        }
        #endregion

        #region Properties
        private T view;
        private IViewCommandHandler commandHandler;
        private string viewWindowId;
        private ViewDescriptorInfoStruct viewDescriptorInfo;
        private CustomTypeInfo viewCustomTypeInfo;

        public T View
        {
            get { return this.view; }
        }

        /// <summary>
        /// Every handler, whether set by the constructor or by the interface setter, is pointed
        /// back at this context so its GetController resolves against this view.
        /// </summary>
        private void SetCommandHandler(IViewCommandHandler value)
        {
            this.commandHandler = value;
            this.commandHandler.ViewContext = this;
        }
        #endregion

        #region IViewContext Members
        string IViewContext.ViewWindowId
        {
            get { return this.viewWindowId; }
            set { this.viewWindowId = value; }
        }

        IView IViewContext.View
        {
            get { return (IView)this.view; }
        }

        public ViewDescriptorInfoStruct ViewDescriptorInfo
        {
            get { return this.viewDescriptorInfo; }
            set { this.viewDescriptorInfo = value; }
        }

        CustomTypeInfo IViewContext.ViewCustomTypeInfo
        {
            get { return this.viewCustomTypeInfo; }
            set { this.viewCustomTypeInfo = value; }
        }
        
        IViewCommandHandler IViewContext.CommandHandler
        {
            get { return this.commandHandler; }
            set { this.SetCommandHandler(value); }
        }

        #endregion
        public virtual CommandManager GetCommandManager()
        {
            // Resolves a CommandManager from the global container on every call instead of caching
            // one.
            return IocContainer.Instance.GetContainer().Resolve< CommandManager>();
        }
        protected virtual void Dispose(bool disposing)
        {
            // Only the view reference is released; the command handler and the other state are
            // left in place.
            if (disposing)
            {
                this.view = default(T);
            }
        }

        #region IDisposable Membri di

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
