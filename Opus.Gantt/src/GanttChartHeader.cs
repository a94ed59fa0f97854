/*
 * A Gantt chart header panel that keeps none of its own display settings: scale type, hour width,
 * date-format delegates and the nonworking-time flags are read from and written to an attached
 * GanttChartView. That view must be set through InternalGanttChartView before these properties are
 * used, since they reach it without a null check. Each setter writes only when the value really
 * changes, then invalidates the header so it repaints. Header painting done by the view is passed
 * on to PostPaint subscribers, and hit tests are answered by the view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Opus.Gantt
{

    [
        ToolboxItem(false),
        DefaultProperty("ScaleType"),
        DefaultEvent("PostPaint")
    ]
    public class GanttChartHeader : Panel
    {
        /// <summary>
        /// Container released in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Backing delegate for the PostPaint event; it is null when no handler is attached.
        /// </summary>
        private PaintEventHandler postPaint;
        /// <summary>
        /// View that holds the real settings; it stays null until InternalGanttChartView is
        /// assigned.
        /// </summary>
        private GanttChartView ganttChartView;
        public GanttChartHeader()
        {
            this.InitializeComponent();
        }

        [Browsable(false)]
        public GanttChartView GanttChartView => this.ganttChartView;

        /// <summary>
        /// Occurs when the scale type, or in Hours mode the hour width, changes.
        /// </summary>
        [Category("Property Changed")]
        public event EventHandler ScaleTypeChanged;

        protected virtual void OnScaleTypeChanged(EventArgs e)
        {
            // Skips raising the event when nothing has subscribed.
            if (this.ScaleTypeChanged != null)
            {
                this.ScaleTypeChanged(this, e);
            }
        }

        /// <summary>
        /// The only way to attach the view, because the public GanttChartView property has no
        /// setter.
        /// </summary>
        internal GanttChartView InternalGanttChartView
        {
            set => this.ganttChartView = value;
            get => this.ganttChartView;
        }

        [Browsable(false)]
        public virtual Schedule Schedule
        {
            get
            {
                // With no view attached, the getter returns null and the setter does nothing, so
                // Schedule is the one property here that is usable before attachment.
                return ((this.ganttChartView == null) ? null : this.ganttChartView.Schedule);
            }
            set
            {
                if (this.ganttChartView != null)
                {
                    this.GanttChartView.Schedule = value;
                }
            }
        }

        [
            Category("Appearance"),
            DefaultValue(ScaleType.Weeks),
            Description("Specifies the scale type that is used to display the Gantt Chart user interface")
        ]
        public virtual ScaleType ScaleType
        {
            get => this.InternalGanttChartView.ScaleType;
            set
            {
                // Assigning the current value again raises no event and causes no repaint.
                if (this.InternalGanttChartView.ScaleType != value)
                {
                    this.InternalGanttChartView.ScaleType = value;
                    this.OnScaleTypeChanged(EventArgs.Empty);
                    this.Invalidate();
                }
            }
        }

        [
            Category("Appearance"),
            DefaultValue(3f),
            Description("Specifies the width (in pixels) of an hour time interval in the Gantt Chart user interface")
        ]
        public virtual float HourScale
        {
            get => this.InternalGanttChartView.HourScale;
            set
            {
                // The width is clamped to the range 2 to 20 pixels: 25 is stored as 20 and 1.5 as
                // 2. If the clamped value equals the current width, nothing further happens.
                if (value < 2f)
                {
                    value = 2f;
                }
                if (value > 20f)
                {
                    value = 20f;
                }
                if (value != this.InternalGanttChartView.HourScale)
                {
                    this.InternalGanttChartView.HourScale = value;
                    // A new hour width only changes the visible scale in Hours mode, so listeners
                    // are told only then; in other modes the header just repaints.
                    if (this.ScaleType == ScaleType.Hours)
                    {
                        this.OnScaleTypeChanged(EventArgs.Empty);
                    }
                    this.Invalidate();
                }
            }
        }

        [
            Browsable(false),
            DefaultValue((string)null)
        ]
        public virtual DateTimeFormatDelegate MajorScaleDateFormatDelegate
        {
            set
            {
                // Assigning an equal delegate leaves the header untouched; any other value,
                // including null, is stored and triggers a repaint.
                if (this.InternalGanttChartView.MajorScaleDateFormatDelegate != value)
                {
                    this.InternalGanttChartView.MajorScaleDateFormatDelegate = value;
                    this.Invalidate();
                }
            }
            get => this.InternalGanttChartView.MajorScaleDateFormatDelegate;
        }

        [
            DefaultValue((string)null),
            Browsable(false)
        ]
        public virtual DateTimeFormatDelegate MinorScaleDateFormatDelegate
        {
            get => this.InternalGanttChartView.MinorScaleDateFormatDelegate;
            set
            {
                if (this.InternalGanttChartView.MinorScaleDateFormatDelegate != value)
                {
                    this.InternalGanttChartView.MinorScaleDateFormatDelegate = value;
                    this.Invalidate();
                }
            }
        }

        [
            Category("Appearance"),
            DefaultValue(false),
            Description("Specifies whether to display nonworking daytime in the Gantt Chart")
        ]
        public virtual bool ShowNonworkingDaytime
        {
            get
            {
                return this.InternalGanttChartView.ShowNonworkingDaytime;
            }
            set
            {
                if (this.InternalGanttChartView.ShowNonworkingDaytime != value)
                {
                    this.InternalGanttChartView.ShowNonworkingDaytime = value;
                    this.Invalidate();
                }
            }
        }

        [
            Category("Appearance"),
            DefaultValue(true),
            Description("Specifies whether to display non working days in the Gantt Chart")
        ]
        public virtual bool ShowNonworkingDays
        {
            get => this.InternalGanttChartView.ShowNonworkingDays;
            set
            {
                if (this.InternalGanttChartView.ShowNonworkingDays != value)
                {
                    this.InternalGanttChartView.ShowNonworkingDays = value;
                    this.Invalidate();
                }
            }
        }
        [
            Category("Appearance"),
            Description("Occurs after the Gantt Chart header is painted")
        ]
        public virtual event PaintEventHandler PostPaint
        {
            add
            {
                // Handlers are added to and removed from the postPaint invocation list. Removing a
                // handler that was never added leaves the list unchanged.
                this.postPaint = (PaintEventHandler)Delegate.Combine(this.postPaint, value);
            }
            remove
            {
                this.postPaint = (PaintEventHandler)Delegate.Remove(this.postPaint, value);
            }
        }  protected virtual void OnPostPaint(Graphics graphics, Rectangle clipRectangle)
        {
            if (this.postPaint != null)
            {
                // The handlers get the view's own Graphics and clip rectangle, so they draw on the
                // same surface after the header has been painted.
                this.postPaint(this, new PaintEventArgs(graphics, clipRectangle));
            }
        }
        /// <summary>
        /// Handler for the view's header paint; it forwards the paint to PostPaint subscribers.
        /// </summary>
        private void GanttChartView_GanttChartHeaderPaint(object sender, PaintEventArgs e)
        {
            this.OnPostPaint(e.Graphics, e.ClipRectangle);
        }

        /// <summary>
        /// The coordinates go unchanged to the view, which decides what lies under the point.
        /// </summary>
        public HitTestInfo HitTest(int x, int y)
        {
            return this.InternalGanttChartView.HitTest(x, y);
        }
        protected override void Dispose(bool disposing)
        {
            // When called from a finalizer (disposing is false), only the base cleanup runs and
            // the components are left alone.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended while the name is set, and it resumes without forcing an
        /// immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GanttChartHeader
            // 
            this.Name = "GanttChartHeader";
            this.ResumeLayout(false);

        }
    }


}
