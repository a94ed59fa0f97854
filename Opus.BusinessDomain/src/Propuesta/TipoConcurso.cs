/*
 * Tender kinds with LocalizedEnumConverter, from AsignacionDirecta at zero to Otra at three.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Propuesta
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoConcurso
    {
        AsignacionDirecta,

        InvitacionPublica,

        InvitacionRestringida,

        Otra,
    }
}
