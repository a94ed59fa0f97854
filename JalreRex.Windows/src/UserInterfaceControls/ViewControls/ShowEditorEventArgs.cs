/*
 * Event data that hands a DevExpress editor to handlers. The constructor stores it through the
 * public setter, so a handler may replace it with another editor or null.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls {
    using System;
    using System.Runtime.CompilerServices;

    using DevExpress.XtraEditors;

    public class ShowEditorEventArgs : EventArgs {
        private BaseEdit editor;

        [MethodImpl(MethodImplOptions.NoInlining)]public ShowEditorEventArgs(BaseEdit edit) {
            this.Editor = edit;
        }

        public BaseEdit Editor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.editor; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { this.editor = value; }
        }
    }
}
