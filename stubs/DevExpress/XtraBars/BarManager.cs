// Stand-in for DevExpress XtraBars: BarManager, which owns a form's bars and items and puts each bar
// in the dock control of its side (or on the form itself when there is none).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize
    {
        private Control form;

        public BarManager()
        {
            Bars = new BarCollection(this);
            Items = new BarManagerItems(this);
        }

        public BarManager(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public BarCollection Bars { get; }

        public BarManagerItems Items { get; }

        public Collection<BarDockControl> DockControls { get; } = new Collection<BarDockControl>();

        public Bar MainMenu { get; set; }

        public int MaxItemId { get; set; }

        public Control Form
        {
            get { return form; }
            set { form = value; PlaceBars(); }
        }

        public event ShowToolbarsContextMenuEventHandler ShowToolbarsContextMenu;

        public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            PlaceBars();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, unlike DevExpress, where BeginUpdate
        /// holds back the manager's updates until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        internal void PlaceBars()
        {
            if (form == null)
            {
                return;
            }
            foreach (Bar bar in Bars)
            {
                bar.Manager = this;
                bar.Rebuild();
                Control host = form;
                foreach (BarDockControl dockControl in DockControls)
                {
                    if (dockControl.Dock.ToString() == bar.DockStyle.ToString())
                    {
                        host = dockControl;
                    }
                }
                if (bar.ToolStrip.Parent != host)
                {
                    host.Controls.Add(bar.ToolStrip);
                }
            }
        }

        /// <summary>Raises the manager's events from a bar's ToolStrip.</summary>
        internal void HookViews(ToolStrip strip)
        {
            strip.MouseUp -= OnStripMouseUp;
            strip.MouseUp += OnStripMouseUp;
            foreach (ToolStripItem view in strip.Items)
            {
                view.MouseEnter += delegate
                {
                    HighlightedLinkChanged?.Invoke(this, new HighlightedLinkChangedEventArgs(view.Tag as BarItemLink));
                };
            }
        }

        private void OnStripMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ShowToolbarsContextMenu?.Invoke(this, new ShowToolbarsContextMenuEventArgs());
            }
        }

        internal void OnItemRemoved(BarItem item)
        {
            foreach (Bar bar in Bars)
            {
                bar.ItemLinks.RemoveItem(item);
            }
        }
    }
}
