/*
 * Internal enum naming the kinds of secured objects, groups, views and commands, each labeled in
 * Spanish.
 */
using System.ComponentModel;

namespace JalreRex.Commons.Services.Security
{
      enum SecurityObjectType
      {
            [Description("Grupo")]
            Group,

            [Description("Vista")]
            View,
            [Description("Comando")]
            Command
      }
}
