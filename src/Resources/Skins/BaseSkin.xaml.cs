using System.Diagnostics.CodeAnalysis;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{
  /// <summary>
  /// Interaction logic for BaseSkin.xaml
  /// </summary>
  [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Too much history with these names to change them.")]
  public partial class BaseSkin : Skin
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="BaseSkin"/> class.
    /// </summary>
    public BaseSkin()
      : base("Base", SkinCategories.Supported | SkinCategories.Fragment | SkinCategories.Custom | SkinCategories.Hidden)
    {
    }
  }
}
