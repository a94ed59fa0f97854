namespace JalreRex.Presentation.Dialogs
{
    public class ColumnConfigPresenter
    {
        private ControlPresentation presentation;

        /// <summary>
        /// Always returns true, whether the dialog was accepted or cancelled.
        /// </summary>
        public bool ShowDialog(ControlPresentation somePresentation, string focusedColumn, bool commandRenglones, bool mostrarFormatoRenglones)
        {
            // The dialog edits its own clone, so nothing it changes reaches somePresentation.
            using(var dialog = new ColumnPresentationConfigDialog(somePresentation, focusedColumn, this, commandRenglones, mostrarFormatoRenglones))
            {
                dialog.ShowDialog();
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
