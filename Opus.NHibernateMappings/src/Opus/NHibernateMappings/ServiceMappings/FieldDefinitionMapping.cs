/*
 * Carries one field-definition row as plain mutable state, with no behaviour beyond storage. Each
 * virtual property reads and writes its own private backing field directly. There is no
 * validation, conversion or dependency between values, and a subclass that overrides the accessors
 * can intercept every read and write. Values can be set in any order.
 */
namespace Opus.NHibernateMappings.ServiceMappings
{
    public class FieldDefinitionMapping
    {
        
        /// <summary>
        /// The public parameterless constructor lets the object be created by reflection before its
        /// properties are filled; all strings start null, Oid starts at zero and IsCalculated at
        /// false.
        /// </summary>
        public FieldDefinitionMapping() { }

        public virtual int Oid
        {
            get { return this._oid; }
            set { this._oid = value; }
        }
        
        public virtual string ProjectId
        {
            get { return this._projectId; }
            set { this._projectId = value; }
        }
        
        public virtual string Entity
        {
            get { return this._entity; }
            set { this._entity = value; }
        }
        
        public virtual string EntityView
        {
            get { return this._entityView; }
            set { this._entityView = value; }
        }
        
        public virtual string FieldName
        {
            get { return this._fieldName; }
            set { this._fieldName = value; }
        }
        
        public virtual string DisplayName
        {
            get { return this._displayName; }
            set { this._displayName = value; }
        }
        
        public virtual string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        
        public virtual string DomainDataType
        {
            get { return this._domainDataType; }
            set { this._domainDataType = value; }
        }
        
        public virtual string SqlDataType
        {
            get { return this._sqlDataType; }
            set { this._sqlDataType = value; }
        }
        
        /// <summary>
        /// Length is kept as text, so a value such as "50" is stored and returned unchanged and is
        /// never parsed or range-checked here.
        /// </summary>
        public virtual string Length
        {
            get { return this._length; }
            set { this._length = value; }
        }
        
        public virtual string Comment
        {
            get { return this._comment; }
            set { this._comment = value; }
        }
        
        public virtual string Formula
        {
            get { return this._formula; }
            set { this._formula = value; }
        }
        
        /// <summary>
        /// The flag is independent of Formula: setting one never changes the other, so a calculated
        /// field with a null formula can be represented.
        /// </summary>
        public virtual bool IsCalculated
        {
            get { return this._isCalculated; }
            set { this._isCalculated = value; }
        }
        
        public virtual string ViewDescriptor
        {
            get { return this._viewDescriptor; }
            set { this._viewDescriptor = value; }
        }
        
        private int _oid;
        private string _projectId;
        private string _entity;
        private string _entityView;
        private string _fieldName;
        private string _displayName;
        private string _description;
        private string _domainDataType;
        private string _sqlDataType;
        private string _length;
        private string _comment;
        private string _formula;
        private bool _isCalculated;
        private string _viewDescriptor;
    }
}
