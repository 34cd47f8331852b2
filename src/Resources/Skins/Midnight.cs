/*
 * Defines the Midnight color skin fragment; Supported, Color and UserSelectable are the three
 * flags that UXManager.ColorSchemeNames asks FindSkinNames to match inclusively.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{
    [SuppressMessage(
        "Microsoft.Naming", 
        "CA1710:IdentifiersShouldHaveCorrectSuffix",
        Justification="Too much history with these names to change them.")]
    public partial class Midnight : Skin
    {
        /// <summary>
        /// This is the same flag set that Platinum uses, and only the name differs.
        /// </summary>
        public Midnight()
            :base("Midnight",
                SkinCategories.Supported |
                    SkinCategories.Fragment|
                    SkinCategories.Custom |
                    SkinCategories.Color |
                    SkinCategories.UserSelectable)
        {
        }
     }
}
