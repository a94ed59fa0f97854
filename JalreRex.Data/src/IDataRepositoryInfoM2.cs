/*
 * Adds a read-only user path, plus a writable last-access date and session id, to the repository
 * info contract it extends.
 */
using System;

namespace JalreRex.Data
{
	public interface IDataRepositoryInfoM2 : JalreRex.Windows.ProjectSession.IDataRepositoryInfo
    {
        
        string UserPath { get; }
        
        System.DateTime LastAccessDate { get; set; }

        string SessionId { get; set; }
    }
}
