using System;

namespace Agilent.Ccl.Wsl.Extensions
{
    /// <summary>
    /// Contains extension methods for the numeric data types.
    /// </summary>
    public static class NumericExtensions
    {
        #region Fields
        /// <summary>
        /// Approximate max real number.
        /// </summary> 
        private const double NEAR_MAX_REAL = 1.7976931348623156E+306;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Determines whether two doubles approximately equal each other, with a preset epsilon.
        /// </summary>
        /// <param name="value1">Value1 for comparison.</param>
        /// <param name="value2">Value2 for comparison.</param>
        /// <returns>True if two values approximately equal each other, otherwise, returns false.</returns>
        public static bool AlmostEquals(this double value1, double value2)
        {
            // The default tolerance is absolute, not relative. For example 1.000001 and 1.000009
            // differ by 8E-6, which is within 1E-5, so they count as equal.
            return AlmostEquals(value1, value2, 1E-5);
        }

        /// <summary>
        /// Determines whether two doubles approximately equal each other with a customized epsilon.
        /// </summary>
        /// <param name="value1">Value1 for comparison.</param>
        /// <param name="value2">Value2 for comparison.</param>
        /// <param name="epsilon">Customized epsilon for comparison.</param>
        /// <returns>True if two values approximately equal each other, otherwise, returns false.</returns>
        public static bool AlmostEquals(this double value1, double value2, double epsilon)
        {
            // Infinity or NaN on either side never compares equal, not even to itself, so the
            // subtraction below only ever sees finite numbers.
            if (double.IsInfinity(value1) ||
                double.IsInfinity(value2) ||
                double.IsNaN(value1) ||
                double.IsNaN(value2))
                return false;

            // The difference is made non-negative before the comparison, so argument order does
            // not matter for ordinary values.
            double difference = Math.Abs(deltaDoubles(value1, value2));
            // A difference exactly equal to epsilon still counts as equal. A negative epsilon
            // makes every comparison false.
            if (difference > epsilon)
                return false;

            return true;
        }

        /// <summary>
        ///  Calculates the difference between two doubles.
        /// </summary>
        /// <param name="real1">Real number 1.</param>
        /// <param name="real2">Real number 2.</param>
        /// <returns>Difference between two doubles as a double.</returns>
        private static double deltaDoubles(double real1, double real2)
        {

            // Values beyond NEAR_MAX_REAL are handled apart from the rest, and double.MaxValue is
            // returned as a "too far apart" result in some of these cases.
            if (real1 > NEAR_MAX_REAL)
            {
                if (real2 > -NEAR_MAX_REAL)
                {
                    return (real1 - real2);
                }
                return double.MaxValue;
            }
            if (real1 < -NEAR_MAX_REAL)
            {
                if (real2 < NEAR_MAX_REAL)
                {
                    return (real2 - real1);
                }
                return double.MaxValue;
            }
            if (real2 > NEAR_MAX_REAL)
            {
                if (real1 < (real2 - double.MaxValue))
                {
                    return double.MaxValue;
                }
                return (real2 - real1);
            }
            if (real2 < -NEAR_MAX_REAL)
            {
                if (real1 > (real2 + double.MaxValue))
                {
                    return double.MaxValue;
                }
                return (real1 - real2);
            }
            // For ordinary values, the smaller number is subtracted from the larger, so the result
            // is already non-negative.
            if (real1 > real2)
            {
                return (real1 - real2);
            }
            return (real2 - real1);
        }

        #endregion Methods
    }
}
