using System.Data;

namespace JalreRex.Commons.Services.Security
{
    /// <summary>
    /// What the security services need to reach one protected project: its id, an open connection
    /// to its database, its name and its document type.
    /// </summary>
    public class SecurityParameters
    {
        public int ProjectId { get; set; }
        public IDbConnection Connection { get; set; }
        public string Name { get; set; }
        public string DocumentTypeId { get; set; }
    }
}
