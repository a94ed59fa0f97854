/*
 * Polls the clipboard every 500 ms with a Windows Forms timer. It raises ClipboardChanged whenever
 * the list of data formats differs from the list seen on the previous poll.
 */
using System;
using System.Windows.Forms;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Control invisible que avisa cuando cambia el contenido del portapapeles.
    /// </summary>
    public class ClipboardMonitor : Control
    {
        private readonly Timer timer = new Timer { Interval = 500 };
        private string[] lastFormats;

        public event EventHandler<ClipboardChangedEventArgs> ClipboardChanged;

        public ClipboardMonitor()
        {
            timer.Tick += (sender, e) => Check();
            timer.Start();
        }

        private void Check()
        {
            IDataObject data = Clipboard.GetDataObject();
            // An empty clipboard counts as having no formats.
            string[] formats = data == null ? new string[0] : data.GetFormats();
            // Only the joined format names are compared. New content in the same formats, such as
            // one text copied over another, raises no event. The first poll always raises the
            // event, because lastFormats starts null.
            if (lastFormats != null && string.Join("|", formats) == string.Join("|", lastFormats))
                return;
            lastFormats = formats;
            ClipboardChanged?.Invoke(this, new ClipboardChangedEventArgs(data));
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is released only on an explicit dispose.
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
