using System;
using System.Windows.Forms;

namespace Opus.Gantt.ResourceLoad {
    /// <summary>
    /// Represents a custom class that allows to retrieve information about the element at a specified point.
    /// </summary>
    public class HitTestInfo {
        /// <summary>
        /// DateTime.MinValue marks a hit that resolved no date, so callers can compare against it.
        /// </summary>
        internal DateTime dateTime = DateTime.MinValue;
        /// <summary>
        /// Nullable because not every region of the chart maps to an hour; null means no hour was
        /// resolved.
        /// </summary>
        internal DateTime? dateHour;
        internal decimal percentValue = 0;
        internal ResourceLoadChartHitTestType type;

        /// <summary>
        /// Internal constructor: instances come only from the chart view's hit test, never from
        /// client code.
        /// </summary>
        internal HitTestInfo() {
        }

        /// <summary>
        /// Gets the date time defined in a hit position.
        /// </summary>
        public DateTime DateTime { get { return dateTime; } }
        /// <summary>
        /// Gets the date hour defined in a hit position.
        /// </summary>
        public DateTime? DateHour { get { return dateHour; } }
        /// <summary>
        /// Gets the percent value defined in a hit position.
        /// </summary>
        public decimal PercentValue { get { return percentValue; } }
        /// <summary>
        /// Gets the type region where a hit position resides.
        /// </summary>
        public ResourceLoadChartHitTestType Type { get { return type; } }
    }
}
