/*
 * A specification over strings that overrides EsSatisfechaPor from
 * EspecificacionAbstracta<string>; its override answers true for any string passed, null included.
 */
namespace JalreRex.Commons.Services
  {
  using System.Runtime.CompilerServices;
  using JalreRex.Commons.Services.Especificaciones;

  public class EspecificacionCadenaConCaracteresEspeciales : EspecificacionAbstracta<string>
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool EsSatisfechaPor(string t)
      {
      return true;
      }
    }
  }
