/*
 * An obsolete extension on decimal, Truncar, that takes the number to work on and a count of
 * decimal places.
 */
namespace JalreRex.Commons.Services
  {
  using System;
  using System.Runtime.CompilerServices;

  public static class MathExtensions
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Obsolete]
    public static decimal Truncar(this decimal number, int decimales)
      {
      return 0;
      }
    }
  }
