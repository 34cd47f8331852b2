/*
 * Defines the Kiosk Mode skin fragment, which carries the same category flags as Chrome Mode, and
 * ties it to ChromeSkinFragment when it is constructed.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{

    [SuppressMessage(
        "Microsoft.Naming", 
        "CA1710:IdentifiersShouldHaveCorrectSuffix",
        Justification = "Too much history with these names to change them.")]
    public partial class KioskSkinFragment : Skin
    {   
        public KioskSkinFragment()
            :base("Kiosk Mode", 
                SkinCategories.Supported |
                    SkinCategories.Fragment |
                    SkinCategories.Custom |
                    SkinCategories.CustomChrome |
                    SkinCategories.UserSelectable)
        {
            // Registered in the constructor so that every instance carries the link:
            // ChromeSkinFragment is marked Required and merged with Descendent order.
            this.RegisterSkinRelationship(
                typeof(ChromeSkinFragment), 
                SkinMergeOrder.Descendent,
                SkinCompatibility.Required, 
                SkinMiscRelationships.Any,
                true);
        }
    }

}
