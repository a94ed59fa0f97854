/*
 * Moves column settings between a DevExpress grid's main view and a ControlPresentation, in both
 * directions. CopyControlPropertiesToPresentation reads each grid column's caption, tooltip,
 * visibility, sort, format, width, alignments and 1-based position. ApplyPresentationToControl
 * writes them back, in position order. A new presentation is filled from the grid as soon as it is
 * created. Every path goes through the GridView property and does nothing when the main view is
 * not a GridView. Sort orders are translated through SortDictionary, and alignments through the
 * base class's AlignmentMappings and GetTextAlignmentFromHorzAlignment.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NHibernate;

namespace JalreRex.Presentation
{
    /// <summary>
    /// Applies a view's presentations to the columns of a grid and reads them back from it.
    /// </summary>
    public class GridPresentationService : PresentationService
    {
        /// <summary>
        /// Reading uses the indexer and writing searches by value with Single, so each
        /// ColumnSortOrder must be a key here and each SortDirection must appear exactly once.
        /// </summary>
        private static readonly Dictionary<ColumnSortOrder, SortDirection> SortDictionary = new Dictionary<ColumnSortOrder, SortDirection>()
        {
            { ColumnSortOrder.None, SortDirection.None },
            { ColumnSortOrder.Ascending, SortDirection.Ascending },
            { ColumnSortOrder.Descending, SortDirection.Descending }
        };

        public GridPresentationService(GridControl gridControl, string sessionId, string descriptorName, string presentationPath)
            : base(gridControl, sessionId, descriptorName, presentationPath)
        {
        }

        private GridView GridView
        {
            // The as cast gives null when the main view is not a GridView, and every caller checks
            // for that before touching columns.
            get { return ((GridControl)this.Control).MainView as GridView; }
        }

        /// <summary>
        /// The presentation holds the grid's columns as they are when it is created.
        /// </summary>
        protected override ControlPresentation CreateControlPresentation(string presentationKey)
        {
            ControlPresentation presentation = new ControlPresentation(this.ControlViewKey, presentationKey);
            this.CopyControlPropertiesToPresentation(presentation);
            return presentation;
        }

        protected override void ApplyPresentationToControl(ControlPresentation presentation)
        {
            GridView view = this.GridView;
            if (view == null)
            {
                return;
            }
            // A RowHeight of 0 or less leaves the view's current row height unchanged.
            if (presentation.RowHeight > 0)
            {
                view.RowHeight = presentation.RowHeight;
            }
            // Columns are placed in position order; presentation columns missing from the grid
            // are skipped.
            foreach (ColumnPresentation columnPresentation in presentation.Columns.OrderBy(c => c.Position).ToList())
            {
                // Columns are matched by FieldName against the stored ColumnName, and the first
                // match wins.
                GridColumn column = view.Columns.FirstOrDefault(c => c.FieldName == columnPresentation.ColumnName);
                if (column != null)
                {
                    this.ApplyPresentationToColumn(column, columnPresentation);
                }
            }
        }

        private void ApplyPresentationToColumn(GridColumn column, ColumnPresentation columnPresentation)
        {
            column.Caption = columnPresentation.Caption;
            column.ToolTip = columnPresentation.ToolTip;
            // Reverse lookup of SortDictionary: a stored SortDirection.Descending sets
            // ColumnSortOrder.Descending on the column.
            column.SortOrder = SortDictionary.Single(p => p.Value == columnPresentation.SortOrder).Key;
            // An empty format string keeps the column's current display format instead of clearing
            // it.
            if (!string.IsNullOrEmpty(columnPresentation.FormatString))
            {
                column.DisplayFormat.FormatType = FormatType.Custom;
                column.DisplayFormat.FormatString = columnPresentation.FormatString;
            }
            if (columnPresentation.Width > 0)
            {
                column.Width = columnPresentation.Width;
            }
            // When no mapping holds the stored alignment, FirstOrDefault gives a default pair. A
            // key of HorzAlignment.Default leaves the header alignment as it is.
            KeyValuePair<HorzAlignment, TextAlignment> mapping = AlignmentMappings.FirstOrDefault(p => p.Value == columnPresentation.HeaderTextAlign);
            if (mapping.Key != HorzAlignment.Default)
            {
                column.AppearanceHeader.TextOptions.HAlignment = mapping.Key;
            }
            mapping = AlignmentMappings.FirstOrDefault(p => p.Value == columnPresentation.CellTextAlign);
            if (mapping.Key != HorzAlignment.Default)
            {
                column.AppearanceCell.TextOptions.HAlignment = mapping.Key;
            }
            // Positions are 1-based and VisibleIndex 0-based, so Position 0 hides the column.
            column.Visible = columnPresentation.Visible && columnPresentation.Position > 0;
            // Worked example: a visible column with Position 3 gets VisibleIndex 2. A visible
            // column with Position 0 ends up hidden with VisibleIndex -1, as does any column
            // stored as not visible.
            column.VisibleIndex = columnPresentation.Visible ? columnPresentation.Position - 1 : -1;
        }

        protected override void CopyControlPropertiesToPresentation(ControlPresentation presentation)
        {
            GridView view = this.GridView;
            if (view == null)
            {
                return;
            }
            presentation.RowHeight = view.RowHeight;
            foreach (GridColumn column in view.Columns.ToList())
            {
                ColumnPresentation columnPresentation = presentation.GetColumnPresentation(column.FieldName, true);
                columnPresentation.Caption = column.Caption;
                columnPresentation.ToolTip = column.ToolTip;
                columnPresentation.Visible = column.Visible;
                // This uses the indexer, so every sort order the grid reports must be a key of
                // SortDictionary.
                columnPresentation.SortOrder = SortDictionary[column.SortOrder];
                columnPresentation.FormatString = column.DisplayFormat.FormatString;
                columnPresentation.Width = column.Width;
                // The stored alignment comes from the base helper, which receives the column's
                // editor and data type as well as its HAlignment.
                columnPresentation.HeaderTextAlign = GetTextAlignmentFromHorzAlignment(column.AppearanceHeader.TextOptions.HAlignment, column.ColumnEdit, column.ColumnType);
                columnPresentation.CellTextAlign = GetTextAlignmentFromHorzAlignment(column.AppearanceCell.TextOptions.HAlignment, column.ColumnEdit, column.ColumnType);
                // This is the inverse of the apply step: VisibleIndex 2 is saved as Position 3,
                // and a hidden column with VisibleIndex -1 is saved as Position 0.
                columnPresentation.Position = column.VisibleIndex >= 0 ? column.VisibleIndex + 1 : 0;
            }
        }

        protected override bool IsValidColumnPresentation(ColumnPresentation presentation)
        {
            // A stored column is valid only while the grid's main view has a column with the same
            // FieldName; with no GridView, none is valid.
            return this.GridView != null && this.GridView.Columns.Any(c => c.FieldName == presentation.ColumnName);
        }

        protected override void ReAttachAnotherObjectsToSession(ISession session, ControlPresentation controlPresentation)
        {
        }
    }
}
