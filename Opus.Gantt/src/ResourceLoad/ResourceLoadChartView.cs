using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Opus.Gantt.ResourceLoad
{
    /// <summary>
    /// The resource-load chart that owns the scale area and the scale header: it keeps the
    /// percent range shown on the scale and the resource shown, and resolves hits on the scale.
    /// </summary>
    [ToolboxItem(false)]
    public class ResourceLoadChartView : UserControl
    {
        private decimal minimumPercentValue = 0;
        private decimal maximumPercentValue = 150;
        private decimal percentValueInterval = 25;
        private string resourceName = string.Empty;

        public virtual decimal MinimumPercentValue
        {
            get { return minimumPercentValue; }
            set { minimumPercentValue = value; Invalidate(true); }
        }

        public virtual decimal MaximumPercentValue
        {
            get { return maximumPercentValue; }
            set { maximumPercentValue = value; Invalidate(true); }
        }

        public virtual decimal PercentValueInterval
        {
            get { return percentValueInterval; }
            set { percentValueInterval = value; Invalidate(true); }
        }

        public virtual string ResourceName
        {
            get { return resourceName; }
            set { resourceName = value; Invalidate(true); }
        }

        /// <summary>
        /// The paints of the scale area and the scale header, which the attached panels forward to
        /// their PostPaint.
        /// </summary>
        internal event PaintEventHandler ResourceLoadScaleAreaPaint;
        internal event PaintEventHandler ResourceLoadScaleHeaderPaint;

        /// <summary>
        /// The percent value at height y of the given scale part: the maximum at its top edge,
        /// the minimum at its bottom edge.
        /// </summary>
        internal ScaleHitTestInfo HitTest(int x, int y, System.Windows.Forms.Control scalePart)
        {
            ScaleHitTestInfo info = new ScaleHitTestInfo();
            int height = scalePart.ClientSize.Height;
            if (height > 0)
                info.percentValue = maximumPercentValue - (maximumPercentValue - minimumPercentValue) * y / height;
            return info;
        }
    }
}
