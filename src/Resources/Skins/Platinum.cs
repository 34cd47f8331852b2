/*
 * Defines the Platinum color skin fragment, with the same category flags as Midnight, so both
 * answer the same ColorSchemeNames query in UXManager.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{
    [SuppressMessage(
        "Microsoft.Naming", 
        "CA1710:IdentifiersShouldHaveCorrectSuffix",
        Justification="Too much history with these names to change them.")]
    public partial class Platinum : Skin
    {
        /// <summary>
        /// Only the name passed to the base constructor tells this skin apart from Midnight.
        /// </summary>
        public Platinum()
            :base("Platinum",
                SkinCategories.Supported |
                    SkinCategories.Fragment|
                    SkinCategories.Custom |
                    SkinCategories.Color |
                    SkinCategories.UserSelectable)
        {
        }
    }
}
