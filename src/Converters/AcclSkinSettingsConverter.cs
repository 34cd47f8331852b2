/*
 * Turns a skin name string into a Visibility by looking the name up through SkinManager.Instance.
 * A blank or unknown skin name gives Visible and writes a trace message. When the parameter is a
 * string, it names a second skin, and the element is Visible only when both names resolve to the
 * same instance. When the parameter is a SkinCategories value, the element is shown if the skin
 * matches that category under inclusive matching. Any other parameter leaves it Visible.
 */
using Agilent.Ccl.Wsl.UI.Managers;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Skin = Agilent.Ccl.Wsl.UI.Resources.Skins.Skin;
using Debug = System.Diagnostics.Debug;
using Trace = System.Diagnostics.Trace;

namespace Agilent.Ccl.Wsl.UI.Converters
{
    /// <summary>
    /// Convert a skin to a specific visibility state based on the SkinCategories passed as a parameter
    /// </summary>
    public sealed class AcclSkinSettingsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var acclSkinValue = value as string;
            if (string.IsNullOrWhiteSpace(acclSkinValue))
            {
                Trace.WriteLine("The passed in skin does not exist. The SkinSettingsCoverter cannot convert it to a visibility value");
                return Visibility.Visible;
            }
            var acclSkin = SkinManager.Instance.FindSkinInstance(acclSkinValue);
            if (acclSkin == null)
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "The skin {0} does not exist. The SkinSettingsCoverter cannot convert it to a visibility value", acclSkinValue));
                return Visibility.Visible;
            }

            var acclSkinParam = parameter as string;
            if (!string.IsNullOrWhiteSpace(acclSkinParam))
            {
                var paramSkin = SkinManager.Instance.FindSkinInstance(acclSkinParam);
                // The two skins are compared by reference, so two distinct instances count as
                // different even with equal content.
                if (paramSkin != null)
                    return (acclSkin == paramSkin) ? Visibility.Visible : Visibility.Collapsed;
                // An unresolvable parameter name collapses the element rather than falling back to
                // Visible.
                return Visibility.Collapsed;
            }
            // A boxed SkinCategories unboxes here; any other type yields null and reaches the
            // final Visible.
            var skinCategories = parameter as SkinCategories?;
            if (skinCategories != null)
            {
                return acclSkin.IsSkinCategory(skinCategories.Value, SkinMatchingModes.Inclusive)
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
