// Stand-in for DevExpress XtraPivotGrid: PivotGridControl. No field is ever put on its areas by
// this program, so the stand-in shows the records of its DataSource as a read-only table and
// raises the cell events where the table does the matching thing: CellClick and CellDoubleClick
// on a click on a cell, CustomCellDisplayText when a cell's text is formatted, CustomDrawFieldHeader
// when a column header is painted.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridControl : UserControl, ISupportInitialize
    {
        private readonly DataGridView table = new DataGridView();

        public PivotGridControl()
        {
            table.Dock = DockStyle.Fill;
            table.ReadOnly = true;
            table.AllowUserToAddRows = false;
            table.AllowUserToDeleteRows = false;
            table.RowHeadersVisible = false;
            table.BackgroundColor = System.Drawing.SystemColors.Window;
            table.CellClick += (sender, e) => CellClick?.Invoke(this, new PivotCellEventArgs(e.ColumnIndex, e.RowIndex));
            table.CellDoubleClick += (sender, e) => CellDoubleClick?.Invoke(this, new PivotCellEventArgs(e.ColumnIndex, e.RowIndex));
            table.CellFormatting += TableCellFormatting;
            table.CellPainting += (sender, e) =>
            {
                if (e.RowIndex < 0 && e.ColumnIndex >= 0)
                {
                    CustomDrawFieldHeader?.Invoke(this, new PivotCustomDrawFieldHeaderEventArgs(e));
                }
            };
            Controls.Add(table);
        }

        public object DataSource
        {
            get { return table.DataSource; }
            set { table.DataSource = value; }
        }

        public PivotGridOptionsData OptionsData { get; } = new PivotGridOptionsData();

        public event PivotCellEventHandler CellClick;
        public event PivotCellEventHandler CellDoubleClick;
        public event PivotCellDisplayTextEventHandler CustomCellDisplayText;
        public event PivotFieldDisplayTextEventHandler FieldValueDisplayText;
        public event PivotCustomDrawFieldHeaderEventHandler CustomDrawFieldHeader;
        public event PivotCustomDrawFieldValueEventHandler CustomDrawFieldValue;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void TableCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (CustomCellDisplayText == null || e.RowIndex < 0)
            {
                return;
            }
            PivotCellDisplayTextEventArgs args = new PivotCellDisplayTextEventArgs(e.ColumnIndex, e.RowIndex, e.Value, Convert.ToString(e.Value));
            CustomCellDisplayText(this, args);
            e.Value = args.DisplayText;
            e.FormattingApplied = true;
        }
    }

    public class PivotGridOptionsData
    {
        public PivotDataProcessingEngine DataProcessingEngine { get; set; }
    }

    public enum PivotDataProcessingEngine
    {
        Default,
        Legacy,
        LegacyOptimized,
        Optimized
    }
}
