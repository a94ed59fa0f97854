using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace JalreRex.Commons.Services.Reporting
{
    /// <summary>
    /// The report and option a stored value belongs to.
    /// </summary>
    [DataContract]
    public class ParameterReport
    {
        [DataMember]
        public string CodeReport { get; set; }

        [DataMember]
        public string Code { get; set; }
    }

    /// <summary>
    /// The value a user gave to one report option, in the form of each kind of editor.
    /// </summary>
    [DataContract]
    public class ReportParameterGridBD
    {
        [DataMember]
        public ParameterReport ParameterReport { get; set; }

        [DataMember]
        public string OptionValueString { get; set; }

        [DataMember]
        public int? OptionValueInt { get; set; }

        [DataMember]
        public bool? OptionValueBoolean { get; set; }

        [DataMember]
        public DateTime? OptionValueDateEdit { get; set; }
    }

    /// <summary>
    /// The users' stored option values, kept in the given file (none stored while it does not exist).
    /// </summary>
    public class ReportParameterService : IDisposable
    {
        private readonly string configFileName;

        public ReportParameterService(string configFileName)
        {
            this.configFileName = configFileName;
        }

        public List<ReportParameterGridBD> GetReportParameters()
        {
            if (!File.Exists(configFileName))
                return new List<ReportParameterGridBD>();
            using (XmlReader reader = XmlReader.Create(configFileName))
                return (List<ReportParameterGridBD>)new DataContractSerializer(typeof(List<ReportParameterGridBD>)).ReadObject(reader);
        }

        public void Dispose()
        {
        }
    }
}
