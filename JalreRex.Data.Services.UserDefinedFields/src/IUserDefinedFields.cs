/*
 * Exposes user-defined fields and their errors as two non-generic dictionaries.
 */
using System.Collections;

namespace JalreRex.Data.Services.UserDefinedFields
{
    public interface IUserDefinedFields
    {
        IDictionary UserDefinedFields { get; set; }
        IDictionary UdfError { get; set; }
    }
}
