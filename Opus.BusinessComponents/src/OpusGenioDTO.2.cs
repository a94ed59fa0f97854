/*
 * Serializable view DTO carrying the NombreMatriz and RutaMatriz strings; both can be set only
 * from inside the class.
 */
using JalreRex.Windows.Views.DataTransfer;
using System;

namespace Opus.BusinessComponents
{
  [Serializable]
  public class OpusGenioDTO : ViewDataDTO
  {
    public string NombreMatriz { get; private set; }
    public string RutaMatriz { get; private set; }
  }
}
