/*
 * Rounds decimals to a given precision, midpoints away from zero (2.345 → 2.35).
 */
using System;

namespace JalreRex.Commons.Rounding
{
    public static class DecimalExtensions
    {
        public static decimal Precision(this decimal value, int precision) => Math.Round(value, precision, MidpointRounding.AwayFromZero);
    }
}
