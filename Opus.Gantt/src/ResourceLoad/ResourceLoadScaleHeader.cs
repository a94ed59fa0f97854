using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Opus.Gantt.ResourceLoad {
    /// <summary>
    /// Represents a control used in the <see cref="ResourceLoadChartView"/> to display information about resources and their load values in the chart timeline area.
    /// </summary>
    [ToolboxItem(false)]
    [DefaultProperty("ResourceName")]
    [DefaultEvent("PostPaint")]
    public class ResourceLoadScaleHeader : Panel {
        PaintEventHandler postPaint;
        ResourceLoadChartView resourceLoadChartView;
        IContainer components;

        public ResourceLoadScaleHeader() {
            components = new Container();
            resourceLoadChartView = null;
            BackColor = Color.Transparent;
            InitializeComponent();
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// Gets the control to which the current <see cref="ResourceLoadScaleHeader"/> belongs.
        /// </summary>
        [Browsable(false)]
        public ResourceLoadChartView ResourceLoadChartView { get { return resourceLoadChartView; } }
        /// <summary>
        /// Set by the owning chart view; the public property only exposes it for reading.
        /// </summary>
        internal ResourceLoadChartView InternalResourceLoadChartView {
            get { return resourceLoadChartView; }
            set {
                if(resourceLoadChartView != null)
                    resourceLoadChartView.ResourceLoadScaleHeaderPaint -= ResourceLoadChartView_ResourceLoadScaleHeaderPaint;
                resourceLoadChartView = value;
                if(resourceLoadChartView != null)
                    resourceLoadChartView.ResourceLoadScaleHeaderPaint += ResourceLoadChartView_ResourceLoadScaleHeaderPaint;
            }
        }

        /// <summary>
        /// Gets or sets the resource name from the DataSource to show in the Resource Load Chart view control.
        /// </summary>
        [Description("Specifies the resource name from the DataSource to show in the Resource Load Chart view control"), DefaultValue(""), Category("Data")]
        public virtual string ResourceName {
            // Reads null when no chart view is attached, although the designer default is an empty
            // string; writes before attachment are dropped.
            get { return InternalResourceLoadChartView == null ? null : InternalResourceLoadChartView.ResourceName; }
            set {
                if(InternalResourceLoadChartView != null)
                    InternalResourceLoadChartView.ResourceName = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to display available resources in a combo-box in the Resource Scale Header.
        /// </summary>
        [Description("Specifies whether to display available resources in a combo-box in the Resource Scale Header"), DefaultValue(true), Category("Appearance")]
        public virtual bool ShowAvailableResources {
            // Always reports true and ignores writes, so the designer setting has no effect.
            get { return true; }
            set {}
        }

        /// <summary>
        /// Occurs after the Resource Load Scale header is painted.
        /// </summary>
        [Category("Appearance"), Description("Occurs after the Resource Load Scale header is painted")]
        public virtual event PaintEventHandler PostPaint {
            // Handlers are kept in a private delegate and raised only from OnPostPaint.
            add { postPaint = (PaintEventHandler)Delegate.Combine(postPaint, value); }
            remove { postPaint = (PaintEventHandler)Delegate.Remove(postPaint, value); }
        }

        /// <summary>
        /// Creates the <see cref="ResourceLoadScaleHeader.PostPaint"/> event.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipRectangle"></param>
        protected virtual void OnPostPaint(Graphics graphics, Rectangle clipRectangle) {
            // Each post-paint resizes the header to the clip rectangle passed by the chart view,
            // so the view controls its placement.
            Bounds = clipRectangle;
            if(postPaint != null)
                postPaint(this, new PaintEventArgs(graphics, clipRectangle));
        }

        /// <summary>
        /// Forwards the chart view's scale header paint to PostPaint; the header draws nothing
        /// itself.
        /// </summary>
        private void ResourceLoadChartView_ResourceLoadScaleHeaderPaint(object sender, PaintEventArgs e) {
            OnPostPaint(e.Graphics, e.ClipRectangle);
        }

        /// <summary>
        /// Returns information about the element (area) at a specified point.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>A <see cref="ScaleHitTestInfo"/> object.</returns>
        public ScaleHitTestInfo HitTest(int x, int y) {
            // Throws NullReferenceException if called before a chart view is attached.
            return InternalResourceLoadChartView.HitTest(x, y, this);
        }

        /// <exclude></exclude>
        protected override void Dispose(bool disposing) {
            components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent() {}
    }
}
