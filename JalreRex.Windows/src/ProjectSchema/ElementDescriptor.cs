/*
 * Serves as the data-contract base for named schema elements: project types, view categories and
 * views. It carries their name, text, description, image resource name, visibility and type id.
 * DisplayName derives a shorter label from Name by removing control-name prefixes.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using JalreRex.Commons.Services;
using JalreRex.Windows.ProjectSchema.Interfaces;

namespace JalreRex.Windows.ProjectSchema
{
    [DataContract]
    public class ElementDescriptor : IElementDescriptor
    {
        #region Campos propios

        private string description;
        private string imageResourceName;
        private string name;
        private string text;
        private bool visible;
        private int typeID;

        #endregion

        #region Constructor

        public ElementDescriptor()
        {
        }

        #endregion

        #region Propiedades

        [DataMember]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [DataMember]
        public string ImageResourceName
        {
            get { return imageResourceName; }
            set { imageResourceName = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        [DataMember]
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public string DisplayName
        {
            // DisplayName has no DataMember, so it is computed and never serialized. Contains and
            // Replace are case-sensitive, so "columnCode" gives "Code" through the first test.
            // "treeListColumnCode" has no lowercase "column", so it gives "Code" only through the
            // second test. The second replacement works on Name, not on the result of the first.
            // Name must not be null.
            get
            {
                string _name = Name;
                if (_name.Contains("column"))
                {
                    _name = Name.Replace("column", string.Empty);
                }
                if (_name.Contains("treeListColumn"))
                {
                    _name = Name.Replace("treeListColumn", string.Empty);
                }
                return _name;
            }
        }

        [DataMember]
        public int TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }

        #endregion
    }
}
