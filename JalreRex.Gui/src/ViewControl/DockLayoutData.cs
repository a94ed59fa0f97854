/*
 * Plain serializable record of one dock panel's saved layout: its name, dock style, visibility,
 * position and size. DockLayoutHelper fills one per panel when saving and matches them back by
 * Name when restoring, so Name is the only link between a record and a live panel.
 */
using System;
using DevExpress.XtraBars.Docking;

namespace JalreRex.Gui.ViewControl
{
	/// <summary>
	/// Summary description for DockLayoutData.
	/// </summary>
    [Serializable]
	public class DockLayoutData
	{
        string name;
		DockingStyle dock;
		DockVisibility visibility;
		/// <summary>
		/// X and Y hold the panel's Left and Top values as the panel reported them when the layout
		/// was saved.
		/// </summary>
		int x;
	    int y;
		int height;
        int width;
		
        public string Name
        {
            get { return name;} 
            set { name = value;}
        }
        public DockingStyle Dock
        {
            get { return dock;}
            set { dock = value;}
        }
        public DockVisibility Visibility
        {
            get { return visibility;}
            set { visibility = value;} 
        }
        public int X
        {
            get { return x; }
            set { x = value; }
        }
        public int Y
        {
            get { return y; }
            set { y = value; }
        }
        public int Height
        {
            get { return height;}
            set { height = value;}
        }
        public int Width
        {
            get { return width;}
            set { width = value;}
        }
    }
}
