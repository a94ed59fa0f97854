/*
 * Keys SqlType entries by TypeName; adding a duplicate name throws ArgumentException.
 */
using System.Collections.ObjectModel;

namespace JalreRex.Commons.Services.DbAccess
{
    public class SqlTypeCollection : KeyedCollection<string, SqlType>
    {
        protected override string GetKeyForItem(SqlType item)
        {
            return item.TypeName;
        }
    }
}
