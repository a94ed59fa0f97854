/*
 * Defines the contract for objects that expose a replaceable System.Drawing brush and pen.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;
using JalreRex.Commons;

namespace Opus.Gantt
{
    public interface IGanttObject
    {
        /// <summary>
        /// Both properties are settable, so callers can swap the fill brush and line pen after
        /// construction.
        /// </summary>
        Brush GanttBrush { get; set; }
        Pen GanttPen { get; set; }
    }
}
