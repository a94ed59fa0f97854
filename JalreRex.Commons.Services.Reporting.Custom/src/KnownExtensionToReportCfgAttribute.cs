using System;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Extensiones conocidas de los reportes de configuración. Implementadas con conocimiento de cada extensión
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class KnownExtensionToReportCfgAttribute : Attribute
    {
        #region Constructors

        /// <summary>
        /// Applies only to classes, once each since AllowMultiple is not set. The ID is stored
        /// unchecked, null included.
        /// </summary>
        public KnownExtensionToReportCfgAttribute(string ID) {
            this.ID = ID;
        }

        #endregion Constructors

        #region Properties

        public string ID { get; set; }
        #endregion Properties

    }
}
