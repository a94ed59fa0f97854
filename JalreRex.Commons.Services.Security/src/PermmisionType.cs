/*
 * Permission outcomes for a user on an object: Allowed, Denied, None, Owner, SameGroup, Executive
 * and Test, each with a Spanish Description label.
 */
using System.ComponentModel;

namespace JalreRex.Commons.Services.Security
{
   /// <summary>
   /// No explicit values, so members number from 0 in declaration order; reordering them changes
   /// their numbers.
   /// </summary>
   public  enum PermmisionType
    {
        [Description("Permitido")]
        Allowed,

        [Description("Denegado")]
        Denied,

        [Description("Ninguno")]
        None,

        [Description("Propietario")]
        Owner,

        [Description("Mismo grupo")]
        SameGroup,

        [Description("Ejecutivo")]
        Executive,

        [Description("Prueba")]
        Test

    }
}
