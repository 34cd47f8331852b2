using System.Windows.Controls;

namespace Agilent.Ccl.Wsl.UI.Controls.DynamicVectorImages
{
    /// <summary>
    /// Placeholder for the logo art, which is not part of this library: a blank control.
    /// </summary>
    public class KeysightLogoImage : Control
    {
    }
}
