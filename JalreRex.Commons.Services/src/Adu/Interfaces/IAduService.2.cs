using JalreRex.Commons.Data;
using JalreRex.Dao;
using System.Collections.Generic;
using System.Xml;

namespace JalreRex.Commons.Services.Adu.Interfaces
{
    /// <summary>
    /// Interface for the service for User Defined fields
    /// </summary>
    public interface IAduService
    {
        /// <summary>
        /// gets or sets Dal Service parameters
        /// </summary>
        DalServiceParameters DalServiceParameters { get; set; }

        /// <summary>
        /// Adds adu field to database
        /// </summary>
        /// <param name="adu">adu field</param>
        void AddAduField(IAduInfo adu);

        /// <summary>
        /// Deletes adu field from database
        /// </summary>
        /// <param name="adu">adu field</param>
        void DeleteAduField(IAduInfo adu);

        /// <summary>
        /// Gets mapping of aduFields
        /// </summary>
        /// <param name="projectId">Project Id</param>
        /// <returns>List of Xml sourced DataTables</returns>
        List<XmlDocument> GetAduMappings(string projectId);
        /// <summary>
        /// Reports whether the given field is already defined, so callers can check before adding
        /// to avoid duplicates.
        /// </summary>
        bool ContainsAdu(IAduInfo aduInfo);
        /// <summary>
        /// Builds the type information for the user-defined fields of one project and view
        /// descriptor.
        /// </summary>
        CustomTypeInfo GetAdusForViewDescriptor(string projectId, string viewDescriptor);

        /// <summary>
        /// Deletes Adu by name
        /// </summary>
        /// <param name="fieldName">Field name</param>
        void DeleteAduField(string fieldName);

        /// <summary>
        /// Looks up a field by name alone, with no project given.
        /// </summary>
        IAduInfo GetAdu(string fieldName);
        /// <summary>
        /// Writes changes of an existing field back to storage.
        /// </summary>
        void UpdateAdu(IAduInfo aduInfo);
        /// <summary>
        /// Lists the user-defined fields of one project that belong to the given view descriptor.
        /// </summary>
        List<IAduInfo> GetAduList(string aProject, string viewDescriptor);
    }
}
