using JalreRex.Commons.Services;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The arithmetic the budget totals are computed with.
    /// </summary>
    public class BudgetTests
    {
        [Fact]
        public void ProductRoundsEachOperandToItsDecimalsHalfToEven()
        {
            // As a row's scheduled total: quantity (2 decimals) times unit price (0 decimals), to 2 decimals.
            // 2.345 rounds half-to-even to 2.34 before the product, so the total is 7.02, not 7.05.
            Assert.Equal(7.02m, MathExt.Mult(2.345m, 3m, 2, 0, 2));
            Assert.Equal(3.76m, MathExt.Sum(1.505m, 2.255m, 2, 2));
        }
    }
}
