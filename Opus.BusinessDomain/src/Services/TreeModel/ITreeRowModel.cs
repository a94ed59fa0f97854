/*
 * Source of tree rows: root rows, a new row, and lookup by oid.
 */
using System.Collections.Generic;

namespace Opus.BusinessDomain.Services.TreeModel
{
    public interface ITreeRowModel<T> where T : class, ITreeRow
    {
        IList<T> GetRootRows();
        T NewRow();
        T GetRowById(int oid);
    }
}
