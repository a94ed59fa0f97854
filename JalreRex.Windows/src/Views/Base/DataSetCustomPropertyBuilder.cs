/*
 * Adds and removes columns in a DataSet's tables to match the custom properties of a
 * CustomTypeInfo. Each property names a table through EntityName and a column through
 * PropertyName. CreateCustomColumns adds only the columns that are missing, and tags each new one
 * with an "IsADUColumn" extended property that holds IsPersistent. Properties whose table is
 * absent are skipped. One ClearCustomColumns overload removes the tagged columns from a single
 * table; the other removes columns by property name across the whole set.
 */
using JalreRex.Commons.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalreRex.Windows.Views.Base
{
    /// <summary>
    /// Clase DataSetCustomPropertyBuilder
    /// </summary>
    public class DataSetCustomPropertyBuilder : IDataViewCustomPropertyBuilder
    {
        private CustomTypeInfo typeInfo;
        private DataSet dataSet;
        private readonly string ADUColumnTag;

        public DataSetCustomPropertyBuilder(CustomTypeInfo typeInfo, DataSet dataSet)
        {
            this.ADUColumnTag = "IsADUColumn";
            // Construction fails if either argument is null, so the other members can use both
            // fields without checks.
            if (typeInfo == null || dataSet == null)
                throw new ArgumentNullException("typeInfo and dataSet parameters cannot be null");

            this.typeInfo = typeInfo;
            this.dataSet = dataSet;
        }

        public virtual void CreateCustomColumns()
        {
            foreach (CustomPropertyInfo cp in this.typeInfo.GetCustomProperties())
            {
                DataTable dataTable = this.dataSet.Tables[cp.EntityName];
                if (dataTable != null)
                {
                    // A column that already exists is left as it is, so a second call adds no
                    // duplicates. A column of the same name that was not created here is never
                    // tagged.
                    if (!dataTable.Columns.Contains(cp.PropertyName))
                    {
                        DataColumn column = dataTable.Columns.Add(cp.PropertyName, cp.PropertyType);
                        column.Caption = cp.Caption;
                        column.ReadOnly = cp.IsReadOnly;
                        column.ExtendedProperties.Add(this.ADUColumnTag, cp.IsPersistent);
                    }
                }
            }
        }

        public virtual void ClearCustomColumns(DataTable dataTable)
        {
            // Names are collected first because removing columns while enumerating Columns would
            // invalidate the enumerator.
            List<string> colNames = new List<string>();
            foreach (DataColumn column in dataTable.Columns)
            {
                // Only the presence of the tag is checked, not its IsPersistent value, so
                // persistent and non-persistent custom columns are both removed.
                if (column.ExtendedProperties.ContainsKey(this.ADUColumnTag))
                {
                    colNames.Add(column.ColumnName);
                }
            }
            foreach (var item in colNames)
            {
                dataTable.Columns.Remove(item);
            }
        }

        public virtual void ClearCustomColumns()
        {
            foreach (CustomPropertyInfo cp in this.typeInfo.GetCustomProperties())
            {
                DataTable dataTable = this.dataSet.Tables[cp.EntityName];
                if (dataTable != null)
                {
                    // Columns are removed by name without checking the tag, so a same-named column
                    // not created by CreateCustomColumns is removed too.
                    if (dataTable.Columns.Contains(cp.PropertyName))
                    {
                        dataTable.Columns.Remove(cp.PropertyName);
                    }
                }
            }
        }
    }
}
