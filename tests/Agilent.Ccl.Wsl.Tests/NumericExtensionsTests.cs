/*
 * Checks the AlmostEquals extension on double. By default two values are equal when their absolute
 * difference is at most 0.00001, and the bound is inclusive. A negative epsilon never matches, NaN
 * and infinities never compare equal, and values near ±double.MaxValue give correct results even
 * where their difference would overflow.
 */
using Agilent.Ccl.Wsl.Extensions;
using Xunit;

namespace Agilent.Ccl.Wsl.Tests
{
    public class NumericExtensionsTests
    {
        [Theory]
        [InlineData(1.000001, 1.000009, true)]
        [InlineData(1.0, 1.00002, false)]
        [InlineData(1.00002, 1.0, false)]
        public void DefaultToleranceIsAnAbsoluteOneHundredThousandth(double a, double b, bool expected)
        {
            Assert.Equal(expected, a.AlmostEquals(b));
        }

        [Fact]
        public void ADifferenceEqualToEpsilonCountsAsEqualAndANegativeEpsilonNever()
        {
            // The difference is exactly 0.5, which equals epsilon, so the bound counts as equal.
            Assert.True(2.0.AlmostEquals(2.5, 0.5));
            // Even a zero difference is not within a negative epsilon.
            Assert.False(2.0.AlmostEquals(2.0, -0.1));
        }

        [Theory]
        [InlineData(double.NaN, double.NaN)]
        [InlineData(double.PositiveInfinity, double.PositiveInfinity)]
        [InlineData(1.0, double.NegativeInfinity)]
        public void NaNAndInfinityNeverCompareEqual(double a, double b)
        {
            Assert.False(a.AlmostEquals(b));
        }

        [Theory]
        [InlineData(double.MaxValue, double.MaxValue, true)]
        [InlineData(-double.MaxValue, -double.MaxValue, true)]
        [InlineData(double.MaxValue, -double.MaxValue, false)]
        [InlineData(-double.MaxValue, double.MaxValue, false)]
        public void ValuesNearTheLimitsOfDoubleDoNotOverflow(double a, double b, bool expected)
        {
            Assert.Equal(expected, a.AlmostEquals(b));
        }
    }
}
