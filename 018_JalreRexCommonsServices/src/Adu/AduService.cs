using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using JalreRex.Commons.Data;
using JalreRex.Commons.Services.Adu.Interfaces;
using JalreRex.Dao;

namespace JalreRex.Commons.Services.Adu
{
    /// <summary>
    /// Service for extra fields on business records. Each member here returns a default value or
    /// does nothing, whatever it is passed.
    /// </summary>
    public class AduService : IAduService
    {
        DalServiceParameters dalParameters = null;


        #region Constructors

        public AduService()
        {
        }

        public AduService(DalServiceParameters dalParameters)
        {
        }


        #endregion

        #region Public Properties

        public DalServiceParameters DalServiceParameters
        {
            get => default;
            set
            {
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Static, so a caller can build a field description for a project without a service
        /// instance.
        /// </summary>
        public static IAduInfo CreateAduField(string projectId)
        {
            return null;
        }
        public void AddAduField(IAduInfo adu)
        {
        }
        public void AddToEntityView(IAduInfo adu, IDbConnection cnn)
        {
        }

        public bool ContainsAdu(IAduInfo aduInfo)
        {
            return true;
        }

        public List<System.Xml.XmlDocument> GetAduMappings(string projectId)
        {
            return default;


        }

        private void AddToEntityTable(IAduInfo adu, IDbConnection cnn)
        {
        }

        public void DeleteAduField(IAduInfo adu)
        {
        }

        public CustomTypeInfo GetAdusForViewDescriptor(string projectId, string vieDescriptor)
        {
            return default;
        }

        public void DeleteAduField(string fieldName)
        {
        }
        public IAduInfo GetAdu(string fieldName)
        {
            return default;
        }

        public List<IAduInfo> GetAduList(string aProject, string viewDescriptor)
        {
            return default;
        }

        public List<string> GetColumnsNameListFromVista(IAduInfo adu)
        {
            return default;
        }

        public List<IAduInfo> GetAduList()
        {
            return default;
        }

        public List<IAduInfo> GetAduList(IDbConnection cnn)
        {
            return default;
        }

        public void UpdateAdu(IAduInfo aduInfo)
        {
        }
        public Dictionary<System.Type, AduTypeDescriptionProvider> CreateAduTypeDescriptionProviders(string projectId)
        {
            return default;
        }
        public void RemoveAduTypeDescriptionProviders(Dictionary<System.Type, AduTypeDescriptionProvider> providers)
        {
        }

        #endregion

        #region Private Methods

        private string AddAduFields(Assembly assembly, string mappingFile, List<IAduInfo> adus)
        {
            return default;
        }
        private void DeleteFromEntitytable(IDbConnection cnn, IAduInfo adu)
        {
        }
        private void MapPersistenFields(XElement xmlMappings, string tableInfo, List<IAduInfo> typeAdus)
        {
        }

        private List<IAduInfo> FilterByPersistence(List<IAduInfo> typeAdus)
        {
            return default;
        }

        /// <summary>
        /// Private overload keyed by a project id. Callers inside the class reach it only when the
        /// argument's static type is string.
        /// </summary>
        private List<IAduInfo> GetAduList(string projectId)
        {
            return default;


        }
        private List<IAduInfo> FindAdusForEntity(string entityTable, IEnumerable<IAduInfo> aduList)
        {
            return default;
        }
        #endregion
    }
}
