/*
 * Offers add, update, delete, lookup and listing of user-defined fields without connection
 * parameters, so callers work only with field objects and names.
 */
using System.Collections;
using System.Collections.Generic;

namespace JalreRex.Data.Services.UserDefinedFields
{
    public interface IUserDefinedFieldsService
    {
        void AddUserDefinedField(IUserDefinedField userDefinedField);
        void DeleteUserDefinedField(IUserDefinedField userDefinedField);
        /// <summary>
        /// Deletes by field name instead of by field object.
        /// </summary>
        void DeleteUserDefinedField(string fieldName);
        bool ContainsUserDefinedField(IUserDefinedField userDefinedField);
        /// <summary>
        /// Returns only the fields for the named view; GetUserDefinedFields returns all of them.
        /// </summary>
        IList<IUserDefinedField> GetUserDefinedFieldsForView(string viewName);
        IUserDefinedField GetUserDefinedField(string fieldName);
        void UpdateUserDefinedField(IUserDefinedField userDefinedField);
        IList<IUserDefinedField> GetUserDefinedFields();
    }
}
