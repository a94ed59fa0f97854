/*
 * Serializable view transfer object adding two strings that only code inside this class can set.
 */
namespace Opus.BusinessComponents
{
    using System;
    
    
    
    [System.SerializableAttribute()]
    public class OpusGenioDTO : JalreRex.Windows.Views.DataTransfer.ViewDataDTO
    {
        public string NombreMatriz { get; private set; }
        public string RutaMatriz { get; private set; }
    }
}
