/*
 * Contract for managing extra fields of business records: adding, checking, finding, updating and
 * deleting them, and building the mappings and type descriptors that expose them. AduService
 * implements it.
 */
using JalreRex.Commons.Data;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using JalreRex.Dao;
using JalreRex.Commons.Services.Adu;

namespace JalreRex.Commons.Services.Adu.Interfaces
{
    public interface IAduService
    {
        #region Properties

        /// <summary>
        /// AduService opens every connection and finds its mapping files through these parameters,
        /// so set them before calling any method.
        /// </summary>
        DalServiceParameters DalServiceParameters { get; set; }

        #endregion

        #region Service Methods

        void AddAduField(IAduInfo aduInfo);
        bool ContainsAdu(IAduInfo aduInfo);
        CustomTypeInfo GetAdusForViewDescriptor(string projectId, string viewDescriptor);

        List<XmlDocument> GetAduMappings(string projectId);

        void DeleteAduField(IAduInfo aduInfo);

        /// <summary>
        /// Does nothing when no field has that name.
        /// </summary>
        void DeleteAduField(string fieldName);

        IAduInfo GetAdu(string fieldName);

        List<IAduInfo> GetAduList(string aProject, string viewDescriptor);

        List<string> GetColumnsNameListFromVista(IAduInfo adu);

        List<IAduInfo> GetAduList();

        void AddToEntityView(IAduInfo adu, IDbConnection cnn);

        List<IAduInfo> GetAduList(IDbConnection cnn);

        void UpdateAdu(IAduInfo aduInfo);

        /// <summary>
        /// The providers stay registered with TypeDescriptor until this same dictionary is passed
        /// to RemoveAduTypeDescriptionProviders.
        /// </summary>
        Dictionary<System.Type, AduTypeDescriptionProvider> CreateAduTypeDescriptionProviders(string projectId);
        void RemoveAduTypeDescriptionProviders(Dictionary<System.Type, AduTypeDescriptionProvider> providers);

        #endregion
    }
}
