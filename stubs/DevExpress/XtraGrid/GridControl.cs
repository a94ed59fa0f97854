// Stand-in for DevExpress XtraGrid: GridControl, a control that shows the records of its
// DataSource through its main view. Views are made by name from the registrators the control
// registers; the control hands its painting, mouse and keys to the main view.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int AutoFilterRowHandle = int.MinValue + 1;
        public const int NewItemRowHandle = int.MinValue + 2;

        private readonly VScrollBar scrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        private object dataSource;
        private string dataMember = string.Empty;
        private BaseView mainView;
        private InfoCollection availableViews;
        private bool initializing;

        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            ViewCollection = new ViewCollection(this);
            scrollBar.ValueChanged += delegate
            {
                if (mainView is Views.Grid.GridView grid)
                {
                    grid.TopRowIndex = scrollBar.Value;
                }
            };
            Controls.Add(scrollBar);
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                OnDataSourceChanged();
            }
        }

        public string DataMember
        {
            get { return dataMember; }
            set
            {
                dataMember = value ?? string.Empty;
                OnDataSourceChanged();
            }
        }

        public BaseView MainView
        {
            get
            {
                if (mainView == null && !initializing)
                {
                    MainView = CreateDefaultView();
                }
                return mainView;
            }
            set
            {
                mainView = value;
                if (value != null)
                {
                    if (!ViewCollection.Contains(value))
                    {
                        ViewCollection.Add(value);
                    }
                    value.GridControl = this;
                    value.OnDataSourceChanged();
                }
                Invalidate();
            }
        }

        public ViewCollection ViewCollection { get; }

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>
        /// No navigator is shown in this stub, whatever the value; DevExpress shows one when true.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }

        public object MenuManager { get; set; }

        public object ToolTipController { get; set; }

        /// <summary>The registrators views are made from, by name.</summary>
        internal InfoCollection AvailableViews
        {
            get
            {
                if (availableViews == null)
                {
                    availableViews = new InfoCollection();
                    RegisterAvailableViewsCore(availableViews);
                }
                return availableViews;
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            if (mainView == null)
            {
                MainView = CreateDefaultView();
            }
        }

        public void ForceInitialize()
        {
            if (mainView == null)
            {
                MainView = CreateDefaultView();
            }
        }

        public void RefreshDataSource()
        {
            OnDataSourceChanged();
        }

        public BaseView CreateView(string name)
        {
            BaseInfoRegistrator registrator = AvailableViews[name];
            return registrator == null ? null : registrator.CreateView(this);
        }

        /// <summary>The view at a point of the control: the main view.</summary>
        public BaseView GetViewAt(Point point)
        {
            return ClientRectangle.Contains(point) ? MainView : null;
        }

        protected virtual BaseView CreateDefaultView()
        {
            return CreateView("GridView");
        }

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            // Only the grid view is registered here, so CreateView gives null for names such as
            // CardView, which DevExpress registers.
            collection.Add(new GridInfoRegistrator());
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BaseView view = MainView;
            if (view == null)
            {
                return;
            }
            Rectangle bounds = ClientRectangle;
            if (view is Views.Grid.GridView grid)
            {
                int rows = grid.GridViewInfo.VisibleRowCount(bounds);
                scrollBar.Visible = grid.RowCount > rows;
                scrollBar.Maximum = Math.Max(0, grid.RowCount - 1);
                scrollBar.LargeChange = rows;
                if (scrollBar.Visible)
                {
                    scrollBar.Value = Math.Min(grid.TopRowIndex, scrollBar.Maximum);
                    bounds.Width -= scrollBar.Width;
                }
            }
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                view.Draw(cache, bounds);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            MainView?.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MainView?.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MainView?.OnMouseMove(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            MainView?.OnMouseWheel(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            MainView?.OnDoubleClick(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            MainView?.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            MainView?.OnKeyUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            MainView?.OnKeyPress(e);
        }

        private void OnDataSourceChanged()
        {
            if (initializing && mainView == null)
            {
                return;
            }
            MainView?.OnDataSourceChanged();
        }
    }

    /// <summary>The views of a GridControl.</summary>
    public class ViewCollection : Collection<BaseView>
    {
        private readonly GridControl grid;

        internal ViewCollection(GridControl grid)
        {
            this.grid = grid;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                Add(view);
            }
        }

        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            item.GridControl = grid;
        }
    }
}
