namespace Agilent.Ccl.Wsl.UI.ValidationRules
{
    using System;
    using System.Globalization;
    using System.Windows.Controls;
    using Agilent.Ccl.Wsl.Properties;

    /// <summary>
    /// Custom validation rule for validating font size
    /// </summary>
    public class FontSizeValidationRule : ValidationRule
    {
        /// <summary>
        /// Initializes static members of the <see cref="FontSizeValidationRule" /> class.
        /// </summary>
        static FontSizeValidationRule()
        {
            // Default allowed range is 8 to 16 inclusive; both ends pass validation.
            FontSizeValidationRule.LowerSizeBound = 8.0;
            FontSizeValidationRule.UpperSizeBound = 16.0;
        }

        /// <summary>
        /// Gets or sets LowerSizeBound.
        /// </summary>
        public static double LowerSizeBound { get; set; }

        /// <summary>
        /// Gets or sets UpperSizeBound.
        /// </summary>
        public static double UpperSizeBound { get; set; }

        /// <summary>
        /// Validates the font size
        /// </summary>
        /// <param name="value">
        /// The value provided to be tested.
        /// </param>
        /// <param name="cultureInfo">
        /// The CultureInfo used during the conversion.
        /// </param>
        /// <returns>A new ValidationResult.</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Null is rejected outright rather than reported as a validation failure.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (!(value is IConvertible))
            {
                throw new ArgumentException("Parameter argument must implement IConvertible", "value");
            }

            double d;

            // Strings are parsed; any other IConvertible is converted, and the two paths report
            // different messages.
            var text = value as String;
            if (text != null)
            {
                // With no culture, TryParse uses the current culture and its default styles, which
                // accept a sign, thousands separators and an exponent.
                if (cultureInfo == null)
                {
                    if (!Double.TryParse(text, out d))
                    {
                        return new ValidationResult(false, Resources.FontSizeValidationRule_InvalidDecimalNumber);
                    }
                }
                else
                {
                    // Only surrounding whitespace and a decimal point are allowed, so "-10",
                    // "1,000" and "1e1" are reported as invalid numbers instead of out of range.
                    const NumberStyles Styles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowDecimalPoint;
                    if (!Double.TryParse(text, Styles, cultureInfo.NumberFormat, out d))
                    {
                        return new ValidationResult(false, Resources.FontSizeValidationRule_InvalidDecimalNumber);
                    }
                }
            }
            else
            {
                try
                {
                    // Non-string values such as an int or decimal are widened here; a
                    // FormatException or OverflowException becomes a failed result below.
                    d = cultureInfo == null ? Convert.ToDouble(value) : Convert.ToDouble(value, cultureInfo.NumberFormat);
                }
                catch (FormatException)
                {
                    return new ValidationResult(false, Resources.FontSizeValidationRule_MustBeValidDecimalNumber);
                }
                catch (OverflowException)
                {
                    return new ValidationResult(false, Resources.FontSizeValidatioRule_SizeNotValidDouble);
                }
            }

            // Bounds are inclusive: with the defaults, 8.0 and 16.0 pass while 7.99 and 16.01
            // fail. NaN lies outside every range.
            if (Double.IsNaN(d) || (d < FontSizeValidationRule.LowerSizeBound) || (d > FontSizeValidationRule.UpperSizeBound))
            {
                // The message is built from the current bounds, so it follows any runtime change
                // to them.
                var message = String.Format(CultureInfo.CurrentCulture, Resources.FontSizeValidationRule_ValidSizeRange_F2, FontSizeValidationRule.LowerSizeBound, FontSizeValidationRule.UpperSizeBound);
                return new ValidationResult(false, message);
            }

            return new ValidationResult(true, null);
        }
    }
}
