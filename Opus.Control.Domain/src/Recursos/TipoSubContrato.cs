/*
 * Lists subcontract kinds for a resource: Ninguno (0, the default), Destajo, Flete or Contrato.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Recursos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoSubContrato
    {
        Ninguno, Destajo, Flete, Contrato
    }
}
