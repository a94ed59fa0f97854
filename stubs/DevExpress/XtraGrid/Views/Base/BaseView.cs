// Stand-in for DevExpress XtraGrid: BaseView, a way a GridControl shows its data. The control hands
// its painting, mouse and keys to its main view and raises the view's copies of those events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        private BaseViewInfo viewInfo;
        private BaseViewPainter painter;
        private int updateCount;

        protected BaseView()
        {
        }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                gridControl = value;
                OnGridControlChanged();
            }
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public virtual bool IsEmpty { get { return true; } }

        protected virtual string ViewName { get { return "BaseView"; } }

        public BaseViewInfo ViewInfo { get { return viewInfo ?? (viewInfo = Registrator?.CreateViewInfo(this)); } }

        public BaseViewPainter Painter { get { return painter ?? (painter = Registrator?.CreatePainter(this)); } }

        public event EventHandler DoubleClick;
        public event EventHandler Click;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler DataSourceChanged;

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, while DevExpress BaseView holds back
        /// layout updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
            {
                LayoutChanged();
            }
        }

        public void Invalidate()
        {
            gridControl?.Invalidate();
        }

        public virtual void LayoutChanged()
        {
            if (updateCount == 0)
            {
                Invalidate();
            }
        }

        public BaseHitInfo CalcHitInfo(Point pt)
        {
            return CalcHitInfoCore(pt);
        }

        protected abstract BaseHitInfo CalcHitInfoCore(Point pt);

        internal bool IsLocked { get { return updateCount > 0; } }

        internal BaseInfoRegistrator Registrator
        {
            get { return gridControl == null ? null : gridControl.AvailableViews[ViewName] ?? gridControl.AvailableViews["GridView"]; }
        }

        /// <summary>The data source of the control changed.</summary>
        internal virtual void OnDataSourceChanged()
        {
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        internal virtual void OnGridControlChanged()
        {
            viewInfo = null;
            painter = null;
        }

        internal abstract void Draw(GraphicsCache cache, Rectangle bounds);

        internal virtual void OnMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        internal virtual void OnMouseUp(MouseEventArgs e)
        {
            MouseUp?.Invoke(this, e);
            if (e.Button == MouseButtons.Left)
            {
                Click?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void OnMouseMove(MouseEventArgs e)
        {
            MouseMove?.Invoke(this, e);
        }

        internal void OnDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        internal virtual void OnKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        internal void OnKeyUp(KeyEventArgs e)
        {
            KeyUp?.Invoke(this, e);
        }

        internal void OnKeyPress(KeyPressEventArgs e)
        {
            KeyPress?.Invoke(this, e);
        }

        internal virtual void OnMouseWheel(MouseEventArgs e)
        {
        }
    }

    /// <summary>What lies under a point of a view.</summary>
    public class BaseHitInfo
    {
    }
}
