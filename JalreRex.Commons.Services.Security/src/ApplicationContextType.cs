/*
 * Internal list of application context kinds, None, Module, Document and View, each with a Spanish
 * Description label.
 */
using System.ComponentModel;

namespace JalreRex.Commons.Services.Security
{
    enum ApplicationContextType
    {
        [Description("Ninguno")]
        None,
        [Description("Modulo")]
        Module,
        [Description("Documento")]
        Document,
        [Description("Vista")]
        View
    }
}
