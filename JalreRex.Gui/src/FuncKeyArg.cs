using System.Windows.Forms;

namespace JalreRex.Gui
{
    /// <summary>
    /// Key handling shared by the editors.
    /// </summary>
    public static class FuncKeyArg
    {
        /// <summary>
        /// Marks a function key (F1 to F24) as handled, so the editor leaves it alone.
        /// </summary>
        public static void IgnoreFunKeys(KeyEventArgs key)
        {
            if (key.KeyCode >= Keys.F1 && key.KeyCode <= Keys.F24)
                key.Handled = true;
        }
    }
}
