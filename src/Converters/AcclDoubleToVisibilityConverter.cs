namespace Agilent.Ccl.Wsl.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Converter that takes two doubles and returns a visibility.
    /// </summary>
    public sealed class AcclDoubleToVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Modifies the source data before passing it to the target for display in the UI.
        /// </summary>
        /// <param name="values">The source values; the first two must be doubles.</param>
        /// <param name="targetType">The desired type. This should be a Visibility value.</param>
        /// <param name="parameter">Optional Parameter. Margin to triger visibility change, default is 14. </param>
        /// <param name="culture">Culture info.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        /// <exception cref="ArgumentNullException"><c> values </c> is <c> null </c>.</exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings must supply both values as boxed doubles; an int or an unset value is
            // rejected with an exception, not a fallback.
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            if (values.Length < 2)
            {
                throw new ArgumentException("The values array argument must contain two doubles.");
            }

            if (!(values[0] is double))
            {
                throw new ArgumentException("The values array argument can only accept a double as the type of the first binding");
            }

            if (!(values[1] is double))
            {
                throw new ArgumentException("The values array argument can only accept a double as the type of the second binding");
            }

            // Cast the actual bindings.
            double x = (double)values[0];
            double y = (double)values[1];

            // With no parameter the margin defaults to 14.
            if (parameter == null)
            {
                parameter = 14.0;
            }

            if (parameter is string)
            {
                // A string parameter, as written in XAML, is parsed with the invariant culture,
                // as XAML numbers are.
                parameter = System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
            }

            // An int parameter such as 14 fails here because it is not boxed as a double.
            if (!(parameter is double))
            {
                throw new ArgumentException("Can only accept a double as the type of the parameter. This is used as the margin to trigger removal of the gripper glyph");
            }

            double margin = (double)parameter;
            // Collapsed while the first value is less than the second plus the margin. Example:
            // 100 against 90 with margin 14 gives 100 < 104, so Collapsed; 110 gives Visible.
            return x < y + margin ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Modifies the target data before passing it to the source object. Not supported.
        /// </summary>
        /// <param name="value">The target data being passed to the source.</param>
        /// <param name="targetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Multiple values</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only; using this converter in a TwoWay binding throws.
            throw new NotSupportedException();
        }
    }
}
