/*
 * Serializable settings that hold a report configuration file path and a dictionary of custom
 * values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    [DataContract]
    public class ReportDesignerParams
    {
        /// <summary>
        /// DataContract deserialization does not run the constructor, and the setter accepts null,
        /// so this dictionary can be null.
        /// </summary>
        [DataMember]
        private Dictionary<string, object> customParams;

        [DataMember]
        public string FilePathReportCfg { get; set; }

        public Dictionary<string, object> CustomParams
        {
            get { return customParams; }
            set { customParams = value; }
        }

        public ReportDesignerParams()
        {
            customParams = new Dictionary<string, object>();
        }
    }
}
