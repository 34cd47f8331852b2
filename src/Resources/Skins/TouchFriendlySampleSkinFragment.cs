/*
 * Defines the Touch Friendly sample fragment, flagged Unsupported, custom and user-selectable;
 * TouchOptimizedSampleSkinFragment registers this type as a required relationship.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{    
    [SuppressMessage(
        "Microsoft.Naming", 
        "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public partial class TouchFriendlySampleSkinFragment : Skin
    {
        /// <summary>
        /// Unsupported is in the mask that UXManager.AmbientSkinNames passes with
        /// SkinMatchingModes.Not.
        /// </summary>
        public TouchFriendlySampleSkinFragment() :
            base(
                "Touch Friendly",
                SkinCategories.Unsupported |
                    SkinCategories.Fragment |
                    SkinCategories.Custom | 
                    SkinCategories.UserSelectable)
        {           
        }
    }

}
