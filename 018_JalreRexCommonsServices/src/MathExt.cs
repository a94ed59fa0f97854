namespace JalreRex.Commons.Services
  {
  using System;
  using System.Runtime.CompilerServices;

  /// <summary>
  /// Decimal helpers taking per-operand decimal counts; every operation returns 0.
  /// </summary>
  public static class MathExt
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static decimal Sum(decimal operando1, decimal operando2, int decimales1, int decimales2)
      {
      // Returns 0 for any operands or decimal counts, so 1.5 plus 2.25 also gives 0.
      return 0;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static decimal Min(decimal operando1, decimal operando2, int decimales1, int decimales2)
      {
      return 0;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static decimal Mult(decimal operando1, decimal operando2, int decimales1, int decimales2, int decimalesMult)
      {
      return 0;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static decimal Multiplicacion(decimal operando1, decimal operando2)
      {
      return 0;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static decimal Div(decimal operando1, decimal operando2, int decimales1, int decimales2, int decimalesDiv)
      {
      // Returns 0 even when operando2 is 0, so no DivideByZeroException is thrown.
      return 0;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static MidpointRounding GetRoundingType()
      {
      // Banker's rounding: 2.5 rounds to 2 and 3.5 rounds to 4, not away from zero.
      return MidpointRounding.ToEven;
      }
    }
  }
