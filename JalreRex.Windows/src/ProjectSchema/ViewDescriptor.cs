/*
 * Describes one view of a project schema: the command key that opens it, its report list, security
 * object id and view type. It also holds the backing data table and data view names, whether the
 * view supports custom fields, and any nested subviews. Everything except the subviews is
 * serialized through its property; the subviews are serialized from the field.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JalreRex.Windows.ProjectSchema.Interfaces;

namespace JalreRex.Windows.ProjectSchema
{
    [DataContract]
    public class ViewDescriptor : ElementDescriptor, IViewDescriptor
    {
        #region Campos propios

        private string commandKey;
        
        private string reportList;
        
        private int securityObjectId;
        
        /// <summary>
        /// Nested views. ProjectType's GetView and GetViews do not search this list.
        /// </summary>
        [DataMember]
        private List<IViewDescriptor> subviews;
        private ViewType viewType;
        
        private string dataTableName;
        
        private string dataViewName;
        
        private bool canSupportCustomFields;


        #endregion

        #region Constructor

        public ViewDescriptor()
        {
            subviews = new List<IViewDescriptor>();
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Returns the live list rather than a copy.
        /// </summary>
        public List<IViewDescriptor> GetSubviews()
        {
            return subviews;
        }

        #endregion

        [DataMember]
        public string CommandKey
        {
            get { return commandKey; }
            set { commandKey = value; }
        }

        [DataMember]
        public string ReportList
        {
            get { return reportList; }
            set { reportList = value; }
        }

        [DataMember]
        public int SecurityObjectId
        {
            get { return securityObjectId; }
            set { securityObjectId = value; }
        }

        [DataMember]
        public ViewType ViewType
        {
            get { return viewType; }
            set { viewType = value; }
        }

        [DataMember]
        public string DataTableName
        {
            get { return dataTableName; }
            set { dataTableName = value; }
        }

        [DataMember]
        public string DataViewName
        {
            get { return dataViewName; }
            set { dataViewName = value; }
        }

        [DataMember]
        public bool CanSupportCustomFields
        {
            get { return canSupportCustomFields; }
            set { canSupportCustomFields = value; }
        }
    }
}
