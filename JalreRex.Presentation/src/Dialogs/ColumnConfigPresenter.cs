/*
 * Shows the column configuration dialog over a presentation and, when the user accepts, copies
 * each edited column's settings back onto the matching column of the caller's presentation. The
 * dialog edits its own clone, which this class keeps in a field once the dialog closes with OK and
 * then walks to do the copy. The presenter passes itself to the dialog, which can reach its three
 * internal helpers.
 */
namespace JalreRex.Presentation.Dialogs
{
    public class ColumnConfigPresenter
    {
        /// <summary>
        /// The dialog's clone from the last accepted run; it is assigned only after OK and read by
        /// the copy loop in the same call.
        /// </summary>
        private ControlPresentation presentation;

        /// <summary>
        /// True when the dialog was accepted; false when it was cancelled.
        /// </summary>
        public bool ShowDialog(ControlPresentation somePresentation, string focusedColumn, bool commandRenglones, bool mostrarFormatoRenglones)
        {
            // The dialog edits its own clone, whose column settings are copied back, by column
            // name, only when it is accepted.
            using(var dialog = new ColumnPresentationConfigDialog(somePresentation, focusedColumn, this, commandRenglones, mostrarFormatoRenglones))
            {
                // Any result other than OK, including closing the window, counts as a cancel and
                // leaves the caller's presentation untouched.
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }
                // Read while the dialog is still alive; the dialog's Dispose releases only its own
                // components, so the clone stays usable after the using block.
                presentation = dialog.Presentation;
            }
            foreach (ColumnPresentation editada in presentation.Columns)
            {
                // The clone's columns are matched to the original's by ColumnName, so the edits
                // land on the caller's objects and not on the clone.
                ColumnPresentation original = somePresentation.GetColumnPresentation(editada.ColumnName);
                // Only the properties assigned below are copied back; anything else changed on the
                // clone stays on the clone.
                original.Caption = editada.Caption;
                original.Width = editada.Width;
                original.Visible = editada.Visible;
                original.IsPrintable = editada.IsPrintable;
                original.PrintParagraph = editada.PrintParagraph;
                original.PrintJustify = editada.PrintJustify;
                original.CellTextAlign = editada.CellTextAlign;
                original.HeaderTextAlign = editada.HeaderTextAlign;
                original.Color = editada.Color;
                original.Font = editada.Font;
                original.HeaderFont = editada.HeaderFont;
                original.DisplayMask = editada.DisplayMask;
                original.Prefijo = editada.Prefijo;
                original.Sufijo = editada.Sufijo;
            }
            return true;
        }
        /// <summary>
        /// These helpers return null for every column at present.
        /// </summary>
        internal string GetPrefixInDisplayMask(ColumnPresentation columnPresentation)
        {
            return null;
        }
        internal string GetSufixInDisplayMask(ColumnPresentation columnPresentation)
        {
            return null;
        }
        internal string GetSampleText(ColumnPresentation columnPresentation)
        {
            return null;
        }
    }
}
