/*
 * Names known SQL Server releases by a pair of version numbers. AreCompatible returns true with
 * two null strings for any pair of versions it is given.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace JalreRex.Data
{
    public static class SqlServerCompatibilityService
    {
        #region Fields

        /// <summary>
        /// Constantes que determinan el numero de version de SQL Server
        /// </summary>
        internal static readonly Dictionary<(int, int), string> KnowVersions = new Dictionary<(int, int), string>
        {
            { (9, 0), "SQL SERVER 2005" },
            { (10, 0), "SQL SERVER 2008" },
            { (10, 50), "SQL SERVER 2008 R2" },
            { (11, 0), "SQL SERVER 2012" },
            { (12, 0), "SQL SERVER 2014" },
            { (13, 0), "SQL SERVER 2016" },
            { (14, 0), "SQL SERVER 2017" }
        };

        #endregion


        #region Methods


        /// <summary>
        /// Neither argument is read, so callers see every pair of versions as compatible.
        /// </summary>
        public static (bool,string,string) AreCompatible(string oneVersion, string otherVersion) => (true, null, null);

        #endregion        
    }
}
