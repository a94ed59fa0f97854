/*
 * A holder for a settable list of ViewInfo entries, which stays null until it is assigned.
 */
using System.Collections.Generic;

namespace JalreRex.Gui.UDFServices
{
    public class ViewsConfigInfo
    {
        private List<ViewInfo> viewsInfoList;

        #region Public Properties

        public List<ViewInfo> ViewsInfoList
        {
            get { return viewsInfoList; }
            set { viewsInfoList = value; }
        }

        #endregion
    }
}
