/*
 * Defines the skin fragment named Chrome Mode, flagged as a supported, user-selectable custom
 * fragment in the CustomChrome category.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{

    [SuppressMessage(
        "Microsoft.Naming", 
        "CA1710:IdentifiersShouldHaveCorrectSuffix",
        Justification = "Too much history with these names to change them.")]
    public partial class ChromeSkinFragment : Skin
    {
        /// <summary>
        /// KioskSkinFragment registers a required relationship to this type, so renaming or
        /// removing it affects that skin too.
        /// </summary>
        public ChromeSkinFragment()
            :base("Chrome Mode", 
                SkinCategories.Supported |
                    SkinCategories.Fragment |
                    SkinCategories.Custom |
                    SkinCategories.CustomChrome |
                    SkinCategories.UserSelectable)
        {
        }
    }

}
