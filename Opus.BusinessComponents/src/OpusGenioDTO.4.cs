using System;
using JalreRex.Windows.Views.DataTransfer;
using Jalrerex.Windows.ProjectSession;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Opus.BusinessComponents
{
    /// <summary>
    /// Entidad que presenta los datos de la matriz a la cual se exporta los datos del programa de Obra
    /// </summary>
    [Serializable]
    public class OpusGenioDTO : ViewDataDTO
    {
        /// <summary>
        /// Name of the spreadsheet template the work schedule is exported to; the private setter
        /// lets only this class assign it.
        /// </summary>
        public string NombreMatriz { get; private set; }
        /// <summary>
        /// Location of that template, assignable only from inside this class.
        /// </summary>
        public string RutaMatriz { get; private set; }
    }
}
