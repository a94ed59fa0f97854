/*
 * Operands are rounded with Math.Round using midpoint-to-even rounding. Sum and Min leave their
 * result unrounded, so it carries as many decimals as the wider operand. Mult and Div round their
 * result a second time to the count given for it. Multiplicacion multiplies with no rounding at
 * all.
 */
namespace JalreRex.Commons.Services
  {
  using System;
  using System.Runtime.CompilerServices;

  /// <summary>
  /// Decimal helpers taking per-operand decimal counts: each operand is rounded to its own count
  /// before the operation, and a product or quotient to the count given for it.
  /// </summary>
  public static class MathExt
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static decimal Sum(decimal operando1, decimal operando2, int decimales1, int decimales2)
      {
      // Example: Sum(1.005m, 2.115m, 2, 2) rounds the operands to 1.00 and 2.12, since midpoints
      // go to the even digit, and gives 3.12.
      return Redondear(operando1, decimales1) + Redondear(operando2, decimales2);
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static decimal Min(decimal operando1, decimal operando2, int decimales1, int decimales2)
      {
      // This subtracts; it does not pick the smaller value. Min(5.555m, 1.25m, 2, 1) rounds to
      // 5.56 and 1.2 and gives 4.36.
      return Redondear(operando1, decimales1) - Redondear(operando2, decimales2);
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static decimal Mult(decimal operando1, decimal operando2, int decimales1, int decimales2, int decimalesMult)
      {
      // Rounding happens twice: Mult(1.25m, 3m, 1, 0, 1) rounds 1.25 to 1.2, multiplies by 3 to
      // get 3.6, then rounds 3.6 to one decimal, which leaves it unchanged.
      return Redondear(Redondear(operando1, decimales1) * Redondear(operando2, decimales2), decimalesMult);
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static decimal Multiplicacion(decimal operando1, decimal operando2)
      {
      return operando1 * operando2;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static decimal Div(decimal operando1, decimal operando2, int decimales1, int decimales2, int decimalesDiv)
      {
      // A divisor that rounds to zero, such as 0.004m with decimales2 = 2, makes the decimal
      // division throw DivideByZeroException.
      return Redondear(Redondear(operando1, decimales1) / Redondear(operando2, decimales2), decimalesDiv);
      }

    private static decimal Redondear(decimal valor, int decimales)
      {
      // For decimal, Math.Round throws ArgumentOutOfRangeException when decimales is below 0 or
      // above 28.
      return Math.Round(valor, decimales, GetRoundingType());
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static MidpointRounding GetRoundingType()
      {
      // Every rounding in this class goes through here, so changing the mode changes Sum, Min,
      // Mult and Div together.
      return MidpointRounding.ToEven;
      }
    }
  }
