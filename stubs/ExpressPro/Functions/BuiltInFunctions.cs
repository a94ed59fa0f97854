// Stands in for USP.Express.Pro (formula parser): the built-in functions the program names and extends.
using System;
using System.Globalization;
using System.Linq;

namespace USP.Express.Pro.Functions
{
    public class AbsFunction : Function
    {
        public override object Evaluate(object[] values) => Math.Abs(Values.ToNumber(values[0]));
    }

    public class CeilingFunction : Function
    {
        public override object Evaluate(object[] values) => Math.Ceiling(Values.ToNumber(values[0]));
    }

    public class FloorFunction : Function
    {
        public override object Evaluate(object[] values) => Math.Floor(Values.ToNumber(values[0]));
    }

    public class NegFunction : Function
    {
        public override object Evaluate(object[] values) => -Values.ToNumber(values[0]);
    }

    public class ExpFunction : Function
    {
        public override object Evaluate(object[] values) => Math.Exp((double)Values.ToNumber(values[0]));
    }

    public class LnFunction : Function
    {
        public override object Evaluate(object[] values) => Math.Log((double)Values.ToNumber(values[0]));
    }

    public class Log10Function : Function
    {
        public override object Evaluate(object[] values) => Math.Log10((double)Values.ToNumber(values[0]));
    }

    /// <summary>LOG(x) in base 10, LOG(x, base) in the given base.</summary>
    public class LogFunction : Function
    {
        public override bool MultArgsSupported(int count) => count == 2;

        public override object Evaluate(object[] values) => values.Length == 2
            ? Math.Log((double)Values.ToNumber(values[0]), (double)Values.ToNumber(values[1]))
            : Math.Log10((double)Values.ToNumber(values[0]));
    }

    public class SqrtFunction : Function
    {
        public override object Evaluate(object[] values) => Math.Sqrt((double)Values.ToNumber(values[0]));
    }

    public class PowerFunction : Function
    {
        public override bool MultArgsSupported(int count) => count == 2;

        public override object Evaluate(object[] values) =>
            Math.Pow((double)Values.ToNumber(values[0]), (double)Values.ToNumber(values[1]));
    }

    /// <summary>ROUND(x) to a whole number, ROUND(x, decimals); halves away from zero.</summary>
    public class RoundFunction : Function
    {
        public override bool MultArgsSupported(int count) => count == 2;

        public override object Evaluate(object[] values) => Math.Round(Values.ToNumber(values[0]),
            values.Length == 2 ? (int)Values.ToNumber(values[1]) : 0, MidpointRounding.AwayFromZero);
    }

    /// <summary>RANDOM() between 0 and 1.</summary>
    public class RandomFunction : Function
    {
        private static readonly Random Generator = new Random();

        public override bool MultArgsSupported(int count) => count == 0;

        public override object Evaluate(object[] values) => (decimal)Generator.NextDouble();
    }

    /// <summary>FORMAT(value, format) as text in the current culture.</summary>
    public class FormatFunction : Function
    {
        public override bool MultArgsSupported(int count) => count == 2;

        public override Type GetReturnType(Type[] types) => typeof(string);

        public override object Evaluate(object[] values) => values[0] is IFormattable formattable
            ? formattable.ToString(values.Length == 2 ? Convert.ToString(values[1]) : null, CultureInfo.CurrentCulture)
            : Convert.ToString(values[0]);
    }

    public class SumFunction : Function
    {
        public override bool MultArgsSupported(int count) => count > 0;

        public override object Evaluate(object[] values) => Values.Numbers(values).Sum();
    }

    public class AverageFunction : Function
    {
        public override bool MultArgsSupported(int count) => count > 0;

        public override object Evaluate(object[] values) => Values.Numbers(values).Average();
    }

    public class CountFunction : Function
    {
        public override bool MultArgsSupported(int count) => true;

        public override object Evaluate(object[] values) => (decimal)Values.Numbers(values).Count();
    }

    public class MaxFunction : Function
    {
        public override bool MultArgsSupported(int count) => count > 0;

        public override object Evaluate(object[] values) => Values.Numbers(values).Max();
    }

    public class MinFunction : Function
    {
        public override bool MultArgsSupported(int count) => count > 0;

        public override object Evaluate(object[] values) => Values.Numbers(values).Min();
    }
}
