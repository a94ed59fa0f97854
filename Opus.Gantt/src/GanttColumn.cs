using DevExpress.XtraTreeList.Columns;

namespace Opus.Gantt
{
    /// <summary>
    /// The tree column that shows the bars. Between BeginGanttUpdate and EndGanttUpdate the
    /// redraws are held back; the last EndGanttUpdate redraws once.
    /// </summary>
    public class GanttColumn : TreeListColumn
    {
        private int updateCount;

        public void BeginGanttUpdate()
        {
            updateCount++;
        }

        public void EndGanttUpdate()
        {
            if (updateCount > 0)
                updateCount--;
            if (updateCount == 0)
                RefreshEditor(false);
        }

        /// <summary>
        /// Redraws the column's cells, unless an update is in progress.
        /// </summary>
        public void RefreshEditor(bool updateEditorValue)
        {
            if (updateCount == 0 && TreeList != null)
                TreeList.Invalidate();
        }
    }
}
