namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services
{
    using System;

    /// <summary>
    /// Methods to identify resolution of a doble taking into acount precission loses.
    /// </summary>
    public static class FixedPointUtils
    {
        /// <summary>
        /// Compares two numbers taking into account precision losses.
        /// </summary>
        /// <param name="a">Number one</param>
        /// <param name="b">Number two</param>
        /// <param name="epsilon">
        /// An epsilon number
        /// </param>
        /// <returns>
        /// True if the relative difference of both numbers is lower than epsilon
        /// </returns>
        public static bool NearlyEqual(double a, double b, double epsilon = 1e-07)
        {
            double absA = Math.Abs(a);
            double absB = Math.Abs(b);
            double diff = Math.Abs(a - b);
            // Equals, unlike ==, returns true when both values are NaN, so two NaN inputs count as
            // equal here.
            if (a.Equals(b))
            {
                // Shortcut in case the values are identical
                return true;
            }
            else if (a == 0.0 || b == 0.0 || diff < double.MinValue)
            {
                // a and/or b are 0.0. If both of them are zero, the above test is supposed to
                // catch that. If one of them is NaN, it will be false in all cases
                return diff < (epsilon * double.MinValue);
            }
            else
            {
                // Relative error
                return (diff / (absA + absB)) < epsilon;
            }
        }
    }
}
