/*
 * Groups a list of views under a named category. The serialized views field is the same list that
 * GetViews returns, so changes made through it modify the category.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JalreRex.Windows.ProjectSchema.Interfaces;

namespace JalreRex.Windows.ProjectSchema
{
    [DataContract]
    internal class ViewCategory : ElementDescriptor,IViewCategory
    {
        #region Campos propios

        [DataMember] private List<IViewDescriptor> views;

        #endregion

        #region Constructor

        public ViewCategory()
        {
            views = new List<IViewDescriptor>();
        }

        #endregion

        #region Metodos

        public List<IViewDescriptor> GetViews()
        {
            return views;
        }

        #endregion
    }
}
