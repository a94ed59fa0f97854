/*
 * Holds one entry of the saved-session list: a database on a server, how to log in to it, and its
 * title, dates and protection text, serialized as a data contract. The constructors fill it from
 * an InfoConexion, whose server and authentication mode give Name through
 * ServerConnectionIdentifier; ProjectSessionServiceM2 also fills it from saved sessions through
 * the setters. Equality and hashing look only at Name and DataBaseName, ignoring case, which lets
 * list lookups such as IndexOf find an earlier entry for the same database. ToString, and through
 * it ShortName and Ubicacion, gives Name with the user id appended under SQL authentication.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using JalreRex.Windows.ProjectSession;
using Jalrerex.Windows.ProjectSession;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Commons;
using System.Runtime.Versioning;

namespace JalreRex.Data
{
    /// <summary>
    ///     Summary description for DataRepositoryInfo.
    /// </summary>
    [DataContract]
    public class DataRepositoryInfo : IDataRepositoryInfoM2, JalreRex.Windows.ProjectSession.IDataRepositoryInfo
    {
        #region Miembros.

        /// <summary>
        /// The Password property has no DataMember, so the password reaches the data contract
        /// through this field and is written with the entry.
        /// </summary>
        [DataMember()]
        private string password;

        /// <summary>
        /// Like password, the user id is serialized through the field rather than through UserId.
        /// </summary>
        [DataMember()]
        private string userId;

        #endregion

        #region Constructors.

        /// <summary>
        /// Used by ToString's copy and by object initializers; every field starts at its default,
        /// so IsValid is false until Name and DataBaseName are set.
        /// </summary>
        public DataRepositoryInfo()
        {
        }

        /// <summary>
        ///     Constructor que recibe un objeto InfoConexion.
        /// </summary>
        /// <param name="ic"></param>
        public DataRepositoryInfo(InfoConexion ic, string databaseName)
        {
            this.name = new ServerConnectionIdentifier(ic.Server, !ic.IntegratedSecurity).ToString();
            this.title = ic.ObtenerDescripcion();
            // Lower-cased so stored names are uniform; a null database name stays null, which
            // leaves the entry invalid.
            this.DataBaseName = databaseName?.ToLower();
            // Integrated security is exactly the opposite of having credentials. ToString relies
            // on this to decide whether to append the user.
            this.IntegratedSecurity = ic.IntegratedSecurity;
            // The user and password are copied even under integrated security; ToString then
            // leaves the user out.
            this.userId = ic.UserName;
            this.password = ic.Password;
        }

        /// <summary>
        /// Same as the other constructor, except that the database name comes from the saved
        /// session.
        /// </summary>
        public DataRepositoryInfo(InfoConexion ic, ProjectSessionInfoBase psib)
        {
            this.name = new ServerConnectionIdentifier(ic.Server, !ic.IntegratedSecurity).ToString();
            this.title = ic.ObtenerDescripcion();
            this.DataBaseName = psib.DataBaseName?.ToLower();
            this.IntegratedSecurity = ic.IntegratedSecurity;
            this.userId = ic.UserName;
            this.password = ic.Password;
        }

        #endregion

        #region Underlying properties variables.

        private string name;
        private bool isDefault;
        private string title;
        private bool initialConfigurationLaunch;
        private DateTime lastAccessDate;
        private string protectionString;
        private string complianceVersion;
        private string path;
        private string dataBaseName;
        private bool integratedSecurity;
        private string sessionId;
        private DataRepositoryType dataRepositoryType;

        #endregion

        #region Properties.

        [DataMember()]
        public string Name
        {
            get => name;
            set => name = value;
        }

        [DataMember()]
        public bool IsDefault
        {
            get => isDefault;
            set => isDefault = value;
        }

        [DataMember()]
        public string Title
        {
            get => title;
            set => title = value;
        }

        /// <summary>
        /// Not a data member, so it is not kept when the entry is serialized and comes back at its
        /// default.
        /// </summary>
        public bool InitialConfigurationLaunch
        {
            get => initialConfigurationLaunch;
            set => initialConfigurationLaunch = value;
        }

        [DataMember()]
        public DateTime LastAccessDate
        {
            get => lastAccessDate;
            set => lastAccessDate = value;
        }

        [DataMember()]
        public string ProtectionString
        {
            get => protectionString;
            set => protectionString = value;
        }

        /// <summary>
        ///     La version de SQL Server Compliance.
        /// </summary>
        public string DatabaseVersion
        {
            // Backed by complianceVersion and not a data member; ProjectSessionServiceM2 carries
            // it to and from the saved session instead.
            get => complianceVersion;
            set => complianceVersion = value;
        }

        [DataMember()]
        public string Path
        {
            get => path;
            set => path = value;
        }

        [DataMember()]
        public string DataBaseName
        {
            // The setter stores the value as given; only the constructors lower-case it, and
            // Equals ignores case anyway.
            get => dataBaseName;
            set => dataBaseName = value;
        }

        [DataMember()]
        public bool IntegratedSecurity
        {
            get => integratedSecurity;
            set => integratedSecurity = value;
        }

        public string UserId
        {
            get => userId;
            set => userId = value;
        }

        public string Password
        {
            get => password;
            set => password = value;
        }

        [DataMember()]
        public DataRepositoryType DataRepositoryType
        {
            get => dataRepositoryType;
            set => dataRepositoryType = value;
        }

        [DataMember()]
        public string SessionId
        {
            get => sessionId;
            set => sessionId = value;
        }

        #region IDataRepositoryInfo Members

        /// <summary>
        /// Comes from ToString, so with SQL authentication it contains the user id.
        /// </summary>
        public string ShortName => ToString();

        #endregion

        #region IDataRepositoryInfoM2 Members

        /// <summary>
        /// Same text as ShortName, user id included.
        /// </summary>
        public string Ubicacion => ToString();

        /// <summary>
        /// Always null for this type of entry.
        /// </summary>
        public string UserPath => null;

        #endregion

        /// <summary>
        /// An entry can be opened when it names both its server and its database.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(DataBaseName);
    
        #endregion        

        #region Equals methods.

        /// <summary>
        /// Null, or any object that is not a DataRepositoryInfo, compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as DataRepositoryInfo);
        }

        /// <summary>
        /// The same database on the same server, reached the same way (Name); case is ignored.
        /// </summary>
        public bool Equals(DataRepositoryInfo repositoryInfo)
        {
            // For example, "SRV" with "Obra" equals "srv" with "obra", whatever their titles,
            // session ids or credentials.
            return repositoryInfo != null
                && string.Equals(Name, repositoryInfo.Name, StringComparison.OrdinalIgnoreCase)
                && string.Equals(DataBaseName, repositoryInfo.DataBaseName, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        /// <summary>
        /// Uses the same case-insensitive comparison as Equals, so equal entries hash alike; a null
        /// Name or DataBaseName hashes as an empty string.
        /// </summary>
        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Name ?? string.Empty) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(DataBaseName ?? string.Empty);
        }

        public override string ToString()
        {
            // Works on a field-by-field copy, so appending the user never changes this entry's own
            // Name.
            DataRepositoryInfo other = new DataRepositoryInfo()
            {
                name = name,
                isDefault = isDefault,
                title = title,
                initialConfigurationLaunch = initialConfigurationLaunch,
                lastAccessDate = lastAccessDate,
                protectionString = protectionString,
                complianceVersion = complianceVersion,
                path = path,
                dataBaseName = dataBaseName,
                integratedSecurity = integratedSecurity,
                sessionId = sessionId,
                userId = userId,
                password = password
            };

            // Only SQL authentication adds the user, never the password. For example, name "srv"
            // with user "u" gives "srv;User ID=u".
            if (!other.IntegratedSecurity)
            {
                // A null or empty user id still yields the suffix, ending in ";User ID=".
                other.Name = $"{other.Name};User ID={other.UserId}";
            }

            // Under integrated security this is Name unchanged.
            return other.Name;
        }
    }
}
