using System.Windows.Forms;

namespace Opus.Gantt.ResourceLoad {
    /// <summary>
    /// Represents a custom class that allows to retrieve information about the element at a specified point.
    /// </summary>
    public class ScaleHitTestInfo {
        /// <summary>
        /// Stays zero until the owning chart view fills it in; only the chart view's hit test can
        /// set it, since it is internal.
        /// </summary>
        internal decimal percentValue = 0;

        internal ScaleHitTestInfo() {
        }

        /// <summary>
        /// Gets the percent value defined in a hit position.
        /// </summary>
        public decimal PercentValue { get { return percentValue; } }
    }
}
