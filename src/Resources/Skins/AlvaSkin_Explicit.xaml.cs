/*
 * A ResourceDictionary whose constructor fills it with the entries declared in its paired XAML
 * file by calling the generated InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Too much history with these names to change them.")]
    public partial class AlvaSkinExplicitStyles : ResourceDictionary
    {
        public AlvaSkinExplicitStyles()
        {
            InitializeComponent();
        }
    }
}
