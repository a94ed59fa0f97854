/*
 * Static helpers for business objects whose bodies do no work: SetValue returns without changing
 * the entity, and DefineValorBool yields zero.
 */
using JalreRex.Commons;
using System.ServiceModel.Channels;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using CommonsData = JalreRex.Commons.Data;
using System.Runtime;
using System.Runtime.CompilerServices;
using DevExpress.XtraEditors;

namespace JalreRex.Commons.Services
{
    public class BusinessObjectService
    {
        public static void SetValue(object entidad, string nombrePropiedad, object valorPropiedad)
        {
        }
        /// <summary>
        /// NoInlining keeps this method as a separate call, so the JIT never folds it into its
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int DefineValorBool(string valor)
        {
            // Zero comes back for any input, including null or an empty string.
            return 0;
        }
    }
}
