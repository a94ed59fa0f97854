using System.ComponentModel;
using JalreRex.Commons.Localization;
using Opus.BusinessDomain.Properties;

namespace Opus.BusinessDomain.Recursos.FSR
{
    /// <summary>
    /// Define la base de calculo para el porcentaje de FSR
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum BaseDeCalculoFSR
    {
        /// <summary>
        /// Establece un FSR en base al salario integrado de los recursos mano de obra
        /// </summary>
        [LocalizedDescription(typeof(Resources), "BaseCalculoFSR.SalarioIntegrado")]
        SalarioIntegrado,

        /// <summary>
        /// Establece un FSR en base al factor de empresa
        /// </summary>
        [LocalizedDescription(typeof(Resources), "BaseCalculoFSR.FactorEmpresa")]
        FactorEmpresa
    }
}
