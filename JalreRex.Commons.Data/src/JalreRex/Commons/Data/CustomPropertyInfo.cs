/*
 * Describes one dynamically defined property of a CustomTypeInfo: its name, type, caption, entity
 * name, formula and persistence and read-only flags. Constructing one also registers it with its
 * owner, so the owner's property table and this object are linked from the start. Every other
 * member is a plain get/set accessor over a field.
 */
using System;

namespace JalreRex.Commons.Data
{
    public class CustomPropertyInfo
    {
        private string entityName;
        private CustomTypeInfo owner;
        private string propertyName;
        private Type propertyType;
        private bool isPersistent;
        /// <summary>
        /// Not set by the constructor, so it stays false until assigned.
        /// </summary>
        private bool isReadOnly;
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        private CustomTypeInfo referenceType;
        private string caption;
        private string formula;

        public CustomPropertyInfo(CustomTypeInfo owner, string propertyName, string caption,
                                  Type propertyType, string entityName, string formula,
                                  bool isPersistent)
        {
            this.Owner = owner;
            this.PropertyName = propertyName;
            this.EntityName = entityName;
            this.PropertyType = propertyType;
            this.IsPersistent = isPersistent;
            this.Caption = caption;
            // Owner and PropertyName must already be set here, because the owner keys its table by
            // PropertyName. If that name is already present, this instance is not added, and a
            // later rename does not change the owner's key.
            this.Owner.AddProperty(this);
            // Formula is assigned after registration, so the owner holds the object before this
            // value is set.
            this.Formula = formula;
        }

        public string EntityName
        {
            get { return this.entityName; }
            set { this.entityName = value; }
        }

        public CustomTypeInfo Owner
        {
            get { return this.owner; }
            set { this.owner = value; }
        }

        public string PropertyName
        {
            get { return this.propertyName; }
            set { this.propertyName = value; }
        }

        public Type PropertyType
        {
            get { return this.propertyType; }
            set { this.propertyType = value; }
        }

        public bool IsPersistent
        {
            get { return this.isPersistent; }
            set { this.isPersistent = value; }
        }

        public bool IsReadOnly
        {
            get { return this.isReadOnly; }
            set { this.isReadOnly = value; }
        }

        public CustomTypeInfo ReferenceType
        {
            get { return this.referenceType; }
            set { this.referenceType = value; }
        }

        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; }
        }

        public string Formula
        {
            get { return this.formula; }
            set { this.formula = value; }
        }
    }
}
