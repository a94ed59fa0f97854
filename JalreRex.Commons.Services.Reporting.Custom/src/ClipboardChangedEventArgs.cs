/*
 * Event argument that carries one Windows Forms IDataObject, kept in a readonly public field set
 * only by the constructor.
 */
using System;
using System.Windows.Forms;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    public class ClipboardChangedEventArgs : EventArgs
    {
        public readonly IDataObject DataObject;

        public ClipboardChangedEventArgs(IDataObject dataObject)
        {
            this.DataObject = dataObject;
        }
    }
}
