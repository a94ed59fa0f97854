using System.Collections.Generic;
using System.Data;
using JalreRex.Commons.Services.Adu.Interfaces;

namespace JalreRex.Commons.Services.Adu
{
    /// <summary>
    /// Static-only access point for stored field definitions; the private constructor blocks
    /// instances.
    /// </summary>
    internal class AduRepository
    {
        private AduRepository()
        {
        }

        /// <summary>
        /// Returns null, so callers must check for null before iterating.
        /// </summary>
        public static List<IAduInfo> GetAduList(IDbConnection connection)
        {
            return null;
        }

        /// <summary>
        /// Leaves aduList unchanged, so callers see an empty or prefilled list as it was.
        /// </summary>
        public static void GetAdus(string projectId, string viewDescriptor, IDbConnection connection, IList<IAduInfo> aduList)
        {
        }

        public static void GetColumnsNameFromEntity(string connectionString, string entity, List<string> columnsList)
        {
        }

        public static void GetAdus(string projectId, IDbConnection connection, IList<IAduInfo> aduList)
        {
        }

        public static void SaveAdu(IDbConnection connection, IAduInfo adu)
        {
        }

        internal static void DeleteAdu(IDbConnection cnn, string viewDescriptor, string fieldName, string projectId)  
        {
        }

        internal static void DeleteAdu(IDbConnection cnn, string fieldName)
        {
        }

        /// <summary>
        /// Returns null for every field name.
        /// </summary>
        internal static IAduInfo GetAdu(IDbConnection connection, string fieldName)
        {
            return null; 
        }

        internal static void UpdateAdu(IDbConnection cnn, IAduInfo aduInfo)
        {
        }

        #region Operaciones de Acceso

        private static void SetInstanceProperties(IDataReader dataReader, IAduInfo instance)
        {
        }

        private static void ExecuteCommand(IDbConnection cnn, IDbCommand cmd)
        {
        }
        #endregion Operaciones de Acceso

    }
}
