/*
 * Describes one explorer entry as a data-contract record. It holds an identity and parent link,
 * node type, order, image, tooltip, name, key, database table and view names, data object type
 * names, a visibility flag and a custom-field flag. Every property is a plain get/set pair with no
 * validation, so any combination of values, duplicates included, is accepted.
 */
using System.Runtime.Serialization;

namespace JalreRex.Gui
{
    /// <summary>
    /// Under DataContract only members marked DataMember are serialized, and the serializer fills
    /// the fields through the properties without running the constructor.
    /// </summary>
    [DataContract]
	public class ViewInfo {

        #region Datos Miembros
        private int viewId;
        /// <summary>
        /// Ints default to 0, so a record whose ParentViewId was never set reads as parent 0.
        /// </summary>
        private int parentViewId;
        private ExplorerNodeType nodeType;
        private int order;
        private int imageIndex;
        private string imageResource;
        private string tooltip;
        private string name;
        private string key;
        private bool canSupportCustomFields;
        private string databaseTable;
        private string databaseViewTable;
        private string dataObjectType;
        private string dataObjectViewType;
        /// <summary>
        /// Defaults to false, so a ViewInfo made with the parameterless constructor starts with
        /// Visible false until it is set.
        /// </summary>
        private bool visible;
        #endregion

        #region Properties

        [DataMember]
        public int ViewId {
            get { return viewId; }
            set { viewId = value; }
        }
        [DataMember]
        public int ParentViewId {
            get { return parentViewId; }
            set { parentViewId = value; }
        }
        [DataMember]
        public ExplorerNodeType NodeType {
            get { return nodeType; }
            set { nodeType = value; }
        }
        [DataMember]
        public int Order {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// Lacks DataMember, so data-contract serialization drops it: a record saved with
        /// ImageIndex 5 comes back with 0.
        /// </summary>
        public int ImageIndex {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        [DataMember]
        public string ImageResource {
            get { return imageResource; }
            set { imageResource = value; }
        }
        [DataMember]
        public string Tooltip {
            get { return tooltip; }
            set { tooltip = value; }
        }
        [DataMember]
        public string Name {
            get { return name; }
            set { name = value; }
        }
        [DataMember]
        public string Key {
            get { return key; }
            set { key = value; }
        }
        [DataMember]
        public bool CanSupportCustomFields {
            get { return canSupportCustomFields; }
            set { canSupportCustomFields = value; }
        }
        [DataMember]
        public string DatabaseTable {
            get { return databaseTable; }
            set { databaseTable = value; }
        }
        [DataMember]
        public string DatabaseViewTable {
            get { return databaseViewTable; }
            set { databaseViewTable = value; }
        }

        [DataMember]
        public string DataObjectType {
            get { return dataObjectType; }
            set { dataObjectType = value; }
        }

        [DataMember]
        public string DataObjectViewType {
            get { return dataObjectViewType; }
            set { dataObjectViewType = value; }
        }

        [DataMember]
        public bool Visible {
            get { return visible; }
            set { visible = value; }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// Sets no fields, so strings start null, ints 0 and flags false.
        /// </summary>
        public ViewInfo() {
        }

        #endregion

	}
}
