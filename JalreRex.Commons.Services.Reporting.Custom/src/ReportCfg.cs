using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Configuración de diseño y utilización de Reportings en forma genérica. Este objeto se inserta en 
    /// la lista del servicio como para poder configurarlo en tiempo de diseño y explotación
    /// </summary>
    [DataContract]
    public class ReportCfg {
        #region Fields

        string description;

        string className;

        /// <summary>
        /// Serialized through the field. Deserialization skips the constructor, so a payload
        /// without this member leaves it null.
        /// </summary>
        [DataMember]
        private readonly Dictionary<string, object> parameterValues;

        #endregion Fields

        #region Constructors

        public ReportCfg() {
            parameterValues = new Dictionary<string, object>();
        }

        #endregion Constructors

        #region Properties

        [DataMember]
        [Category("Reporte")]
        [Description("Descripción breve del contenido del reporte")]
        public string Description {
            get => description;
            set => description = value;
        }

        /// <summary>
        /// Nombre de la clase que genera el xml al que apunta
        /// </summary>
        [DataMember]
        public string ClassName {
            get => className; set => className = value;
        }

        /// <summary>
        /// No setter: callers edit this live dictionary, which is what gets serialized. Values of
        /// custom types must be known types to the serializer.
        /// </summary>
        public Dictionary<string, object> ParameterValues {
            get => parameterValues;
        }

        #endregion Properties
    }
}
