#region Using directives


#endregion

namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Collection of tool windows. As a single window object can manage showing, hiding
    /// and docking of only one tool window, this class maintains collection of tool windows to
    /// besure this work is done from only one window object.
    /// </summary>
    public class ToolWindowCollection : UIElementCollection<ToolWindow>
    {
        #region Constructors
        //--------------------

        ///<summary>
        /// Constructor
        ///</summary>
        public ToolWindowCollection()
        {
        }

        #endregion "Constructors"

        #region Instance functions
        //--------------------

        /// <summary>
        /// Returns number of tool windows at given location.
        /// </summary>
        public int GetCount(ToolWindowLocation location)
        {
            // This walks the whole collection on every call, so the cost grows with the number of
            // tool windows; an empty collection returns 0.
            int count = 0;
            foreach (ToolWindow window in this)
            {
                if (window.Location == location) { count++; }
            }

            return count;
        }

        #endregion "Instance functions"
    }
}
