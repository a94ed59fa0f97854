/*
 * A string specification built on EspecificacionAbstracta<string> whose EsSatisfechaPor override
 * answers true for every input, null included.
 */
namespace JalreRex.Commons.Services
  {
  using System.Runtime.CompilerServices;
  using JalreRex.Commons.Services.Especificaciones;

  public class EspecificacionCadenaNula : EspecificacionAbstracta<string>
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool EsSatisfechaPor(string t)
      {
      return true;
      }
    }
  }
