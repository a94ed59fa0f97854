namespace JalreRex.Windows.Views
{
    using System;

    /// <summary>
    /// Datos del cambio del valor de una celda de una vista.
    /// </summary>
    public class ViewCellValueChangedEventArgs : EventArgs
    {
        public string Field { get; set; }

        public int RowIndex { get; set; }

        public int NodeVisibleIndex { get; set; }

        public object Value { get; set; }
    }
}
