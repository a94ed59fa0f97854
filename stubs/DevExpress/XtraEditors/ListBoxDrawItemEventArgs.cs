// Stand-in for DevExpress XtraEditors: ListBoxDrawItemEventArgs and its handler, raised before a list item is drawn.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(object item, string displayText, AppearanceObject appearance)
        {
            Item = item;
            DisplayText = displayText;
            Appearance = appearance;
        }

        public object Item { get; }

        public string DisplayText { get; set; }

        public AppearanceObject Appearance { get; }
    }
}
