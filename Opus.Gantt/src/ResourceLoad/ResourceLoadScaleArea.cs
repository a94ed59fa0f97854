using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Opus.Gantt.ResourceLoad {
    /// <summary>
    /// Represents a control used in the <see cref="ResourceLoadChartView"/> to display information about percent value intervals in the chart timeline area.
    /// </summary>
    [ToolboxItem(false)]
    [DefaultEvent("PostPaint")]
    [DefaultProperty("MaximumPercentValue")]
    public class ResourceLoadScaleArea : Panel {
        PaintEventHandler postPaint = null;
        ResourceLoadChartView resourceLoadChartView;
        IContainer components;

        public ResourceLoadScaleArea() {
            components = new Container();
            resourceLoadChartView = null;
            BackColor = Color.Transparent;
            InitializeComponent();
            // Double buffering plus painting only in WM_PAINT keeps the transparent panel from
            // flickering as the chart repaints.
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// Gets the control to which the current <see cref="ResourceLoadScaleArea"/> belongs.
        /// </summary>
        [Browsable(false)]
        public ResourceLoadChartView ResourceLoadChartView { get { return resourceLoadChartView; } }
        /// <summary>
        /// The view is attached through this internal setter; the public property is read-only so
        /// clients cannot rebind the panel.
        /// </summary>
        internal ResourceLoadChartView InternalResourceLoadChartView {
            get { return resourceLoadChartView; }
            set {
                if(resourceLoadChartView != null)
                    resourceLoadChartView.ResourceLoadScaleAreaPaint -= ResourceLoadChartView_ResourceLoadScaleAreaPaint;
                resourceLoadChartView = value;
                if(resourceLoadChartView != null)
                    resourceLoadChartView.ResourceLoadScaleAreaPaint += ResourceLoadChartView_ResourceLoadScaleAreaPaint;
            }
        }

        /// <summary>
        /// Gets or sets the minimum percent value to show in the Resource Load Chart view control.
        /// </summary>
        [
        Description("Specifies the minimum percent value to show in the Resource Load Chart view control"),
        DefaultValue(0),
        Category("Data")]
        public virtual decimal MinimumPercentValue {
            // Without an owning chart view the percent properties read as zero and writes are
            // dropped, so values set before the view is attached are lost.
            get { return InternalResourceLoadChartView == null ? decimal.Zero : InternalResourceLoadChartView.MinimumPercentValue; }
            set {
                if(InternalResourceLoadChartView != null)
                    InternalResourceLoadChartView.MinimumPercentValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum percent value to show in the Resource Load Chart view control.
        /// </summary>
        [
        Description("Specifies the maximum percent value to show in the Resource Load Chart view control"),
        DefaultValue(150),
        Category("Data")]
        public virtual decimal MaximumPercentValue {
            get { return InternalResourceLoadChartView == null ? decimal.Zero : InternalResourceLoadChartView.MaximumPercentValue; }
            set {
                if(InternalResourceLoadChartView != null)
                    InternalResourceLoadChartView.MaximumPercentValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the percent value interval to use for showing the Resource Load Chart view control.
        /// </summary>
        [
        Description("Specifies the percent value interval to use for showing the Resource Load Chart view control"),
        DefaultValue(25),
        Category("Data")]
        public virtual decimal PercentValueInterval {
            get { return InternalResourceLoadChartView == null ? decimal.Zero : InternalResourceLoadChartView.PercentValueInterval; }
            set {
                if(InternalResourceLoadChartView != null)
                    InternalResourceLoadChartView.PercentValueInterval = value;
            }
        }


        /// <summary>
        /// Occurs after the Resource Load Scale Area is painted.
        /// </summary>
        [
        Category("Appearance"),
        Description("Occurs after the Resource Load Scale Area is painted")]
        public virtual event PaintEventHandler PostPaint {
            // Handlers are combined by hand into a private delegate rather than through
            // Control.Events, so they are raised only from OnPostPaint.
            add { postPaint = (PaintEventHandler)Delegate.Combine(postPaint, value); }
            remove { postPaint = (PaintEventHandler)Delegate.Remove(postPaint, value); }
        }

        /// <summary>
        /// Creates the <see cref="ResourceLoadScaleArea.PostPaint"/> event.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipRectangle"></param>
        protected virtual void OnPostPaint(Graphics graphics, Rectangle clipRectangle) {
            // Every post-paint resizes the panel to the clip rectangle it was given, so the chart
            // view's paint call decides where this panel sits and how large it is.
            Bounds = clipRectangle;
            if(postPaint != null)
                postPaint(this, new PaintEventArgs(graphics, clipRectangle));
        }

        /// <summary>
        /// Bridges the chart view's scale area paint into PostPaint; the panel has no painting of
        /// its own.
        /// </summary>
        private void ResourceLoadChartView_ResourceLoadScaleAreaPaint(object sender, PaintEventArgs e) {
            OnPostPaint(e.Graphics, e.ClipRectangle);
        }

        /// <summary>
        /// Returns information about the element (area) at a specified point.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>A <see cref="ScaleHitTestInfo"/> object.</returns>
        public ScaleHitTestInfo HitTest(int x, int y) {
            // Throws NullReferenceException if no chart view is attached; the hit test is resolved
            // by the view relative to this panel.
            return InternalResourceLoadChartView.HitTest(x, y, this);
        }

        /// <exclude></exclude>
        protected override void Dispose(bool disposing) {
            // The components container is always created in the constructor, so it is disposed
            // whether or not disposing is true.
            components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent() {}
    }
}
