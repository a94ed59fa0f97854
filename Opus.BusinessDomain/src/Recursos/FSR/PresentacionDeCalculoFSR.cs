using System.ComponentModel;
using JalreRex.Commons.Localization;
using Opus.BusinessDomain.Properties;

namespace Opus.BusinessDomain.Recursos.FSR
{
    /// <summary>
    /// Indica si la presentación del calculo de los FSR será del calculo en factores o 
    /// mediante los importes
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PresentacionDeCalculoFSR
    {
        /// <summary>
        /// Factores is the zero value and so the default presentation.
        /// </summary>
        [LocalizedDescription(typeof(Resources), "PresentacionDeCalculoFSR.Factores")]
        Factores,

        [LocalizedDescription(typeof(Resources), "PresentacionDeCalculoFSR.Importes")]
        Importes
    }
}
