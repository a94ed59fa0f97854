/*
 * Carries the name and image of a view to open, as the payload of ViewExplorer's OpenView event.
 */
using System;
using System.Drawing;

namespace JalreRex.Gui {
    public class OpenViewEventArgs : EventArgs {

        private string name;

        public string Name {
            get { return name; }
            set { name = value; }
        }
        private Image image;

        public Image Image {
            get { return image; }
            set { image = value; }
        }

        /// <summary>
        /// Both values are stored as given, null included.
        /// </summary>
        public OpenViewEventArgs(string name,Image image) {
            this.name = name;
            this.image = image;
        }
    }
}
