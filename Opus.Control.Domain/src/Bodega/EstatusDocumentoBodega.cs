/*
 * Holds the registration state of a warehouse document. PorRegistrar is 0, so a new field of this
 * type starts unregistered.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Bodega
{
    /// <summary>
    /// TypeDescriptor conversion of this type goes through LocalizedEnumConverter.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EstatusDocumentoBodega
    {
        PorRegistrar = 0,
        Registrado = 1
    }
}
