/*
 * Holds the settings of one custom field as plain get and set state behind IAduInfo, with no
 * validation or computed values in any accessor. Callers fill an instance and readers of IAduInfo
 * such as XmlAduMapper consume it, using FieldName for the mapped property and column name and
 * DomainDataType for the mapped type.
 */
using Jalrerex.Container;
using Jalrerex.Commons.Services.Utility;
using JalreRex.Commons.Services.Adu.Interfaces;

namespace JalreRex.Commons.Services.Adu
{
    public class AduInfo : IAduInfo
    {
        private readonly string Prefix;
        private int id;
        private string projectId;
        private string entity;
        private string entityView;
        private string fieldName;
        private string displayName;
        private string description;
        private string domainDataType;
        private string sqlDataType;
        private string length;
        private string comment;
        private bool isCalculated;
        private string viewDescriptor;
        private string fieldNameSuffix;

        /// <summary>
        /// Leaves every field at its default: null strings, zero Id and false IsCalculated.
        /// </summary>
        public AduInfo()
        {
        }

        /// <summary>
        /// Sets only the project id; every other value starts at its default and must be assigned
        /// afterwards.
        /// </summary>
        public AduInfo(string aProjectId)
        {
            projectId = aProjectId;
        }

        /// <summary>
        /// Returns the fixed text "CAdu" followed by fieldNameSuffix; a null suffix adds nothing,
        /// since C# string concatenation treats null as empty.
        /// </summary>
        private string CreateFieldName()
        {
            return "CAdu" + fieldNameSuffix;
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }

        public string Entity
        {
            get
            {
                return entity;
            }
            set
            {
                entity = value;
 
            }
        }

        public string EntityView
        {
            get { return entityView; }
            set { entityView = value; }
        }

        /// <summary>
        /// XmlAduMapper uses this as the mapped property name and appends "Adu" for the column, so
        /// "Peso" maps to column "PesoAdu".
        /// </summary>
        public string FieldName
        {
            get
            {
                return fieldName; 
            }
            set 
            {
                fieldName = value;

            }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string DomainDataType
        {
            get { return domainDataType; }
            set { domainDataType = value; }
        }

        public string SqlDataType
        {
            get { return sqlDataType; }
            set { sqlDataType = value; }
        }

        /// <summary>
        /// Kept as text, so no numeric format or range is checked when it is set.
        /// </summary>
        public string Length
        {
            get { return length; }
            set { length = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public bool IsCalculated
        {
            get { return isCalculated; }
            set { isCalculated = value; }
        }

        public string ViewDescriptor
        {
            get { return viewDescriptor; }
            set { viewDescriptor = value; }
        }

        public string Formula { get; set; }
    }
}
