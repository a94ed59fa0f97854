// Stand-in for DevExpress XtraPivotGrid: the event data and handlers of the PivotGridControl
// events the program handles.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraPivotGrid
{
    public delegate void PivotCellEventHandler(object sender, PivotCellEventArgs e);
    public delegate void PivotCellDisplayTextEventHandler(object sender, PivotCellDisplayTextEventArgs e);
    public delegate void PivotFieldDisplayTextEventHandler(object sender, PivotFieldDisplayTextEventArgs e);
    public delegate void PivotCustomDrawFieldHeaderEventHandler(object sender, PivotCustomDrawFieldHeaderEventArgs e);
    public delegate void PivotCustomDrawFieldValueEventHandler(object sender, PivotCustomDrawFieldValueEventArgs e);

    public class PivotCellEventArgs : EventArgs
    {
        public PivotCellEventArgs(int columnIndex, int rowIndex)
        {
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
        }

        public int ColumnIndex { get; }

        public int RowIndex { get; }
    }

    public class PivotCellDisplayTextEventArgs : PivotCellEventArgs
    {
        public PivotCellDisplayTextEventArgs(int columnIndex, int rowIndex, object value, string displayText) : base(columnIndex, rowIndex)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }

        public string DisplayText { get; set; }
    }

    /// <summary>Data of the display text of a field value; the stand-in's table has no field values.</summary>
    public class PivotFieldDisplayTextEventArgs : EventArgs
    {
    }

    public class PivotCustomDrawFieldHeaderEventArgs : EventArgs
    {
        private readonly DataGridViewCellPaintingEventArgs painting;

        internal PivotCustomDrawFieldHeaderEventArgs(DataGridViewCellPaintingEventArgs painting)
        {
            this.painting = painting;
        }

        public bool Handled
        {
            get { return painting.Handled; }
            set { painting.Handled = value; }
        }
    }

    /// <summary>Data of the drawing of a field value; the stand-in's table has no field values.</summary>
    public class PivotCustomDrawFieldValueEventArgs : EventArgs
    {
    }
}
