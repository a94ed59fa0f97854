/*
 * Internal enum choosing administration or maintenance mode, each labeled in Spanish through
 * Description.
 */
using System.ComponentModel;

namespace JalreRex.Commons.Services.Security.IU
{
      enum SecurityDialogMode
      {
            [Description("Administracion")]
            Administration,
            [Description("Mantenimiento")]
            Maintenance

      }
}
