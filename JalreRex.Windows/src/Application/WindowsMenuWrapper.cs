/*
 * Adapts a WinForms MenuStrip to the MenuWrapper model. Each model item becomes a
 * ToolStripMenuItem named after it and tagged with it. Parents are found by name anywhere in the
 * strip, including nested dropdowns.
 */
namespace JalreRex.Windows.Application
{
    using System.Windows.Forms;
    using UserInterfaceModel;

    public class WindowsMenuWrapper : MenuWrapper
    {
        MenuStrip _strip;

        public MenuStrip Menu
        {
            get { return _strip; }
        }

        public WindowsMenuWrapper(MenuStrip strip)
        {
            _strip = strip;
        }

        public override void AddItem(int index, UserInterfaceModel.MenuItem menu)
        {
            ToolStripMenuItem m = new ToolStripMenuItem();
            m.Name = menu.Name;
            m.Text = menu.Title;
            m.Tag = menu;
            if (menu.Parent != null)
            {
                // Find with searchAllChildren true also searches nested dropdowns. If the parent
                // has no item yet, the child is dropped without error, so parents must be added
                // first.
                ToolStripItem[] it = _strip.Items.Find(menu.Parent.Name, true);
                if (it == null || it.Length == 0)
                {
                    return;
                }
                ((ToolStripMenuItem)it[0]).DropDownItems.Insert(index, m);
            }
            else
            {
                _strip.Items.Insert(index, m);
            }
        }
        
        /// <summary>
        /// For child items the index comes from the model parent's Items count, not the dropdown's
        /// own count, so the two must stay in step.
        /// </summary>
        public override void AddItem(UserInterfaceModel.MenuItem menu)
        {
            if (menu.Parent != null)
            {
                // Count - 1 inserts before the last existing entry rather than appending; on an
                // empty parent it is -1, which Insert rejects.
                this.AddItem(menu.Parent.Items.Count - 1, menu);
            }
            else
            {
                // Top-level items are appended after all existing strip items.
                this.AddItem(_strip.Items.Count, menu);
            }
        }

        /// <summary>
        /// Removal matches on the model item's Name, the same key AddItem gives the
        /// ToolStripMenuItem. A missing parent or name leaves the menu unchanged.
        /// </summary>
        public override void RemoveItem(UserInterfaceModel.MenuItem menu)
        {
            if (menu.Parent != null)
            {
                ToolStripItem[] it = _strip.Items.Find(menu.Parent.Name, true);
                if (it == null || it.Length == 0)
                {
                    return;
                }
                ((ToolStripMenuItem)it[0]).DropDownItems.RemoveByKey(menu.Name);
            }
            else
            {
                _strip.Items.RemoveByKey(menu.Name);
            }
        }
    }
}
