/*
 * Defines the Touch Optimized sample fragment, with the same flags as Touch Friendly, and
 * registers its relationships to two other skins while it is being constructed.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{    
    [SuppressMessage(
        "Microsoft.Naming", 
        "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public partial class TouchOptimizedSampleSkinFragment : Skin
    {
        public TouchOptimizedSampleSkinFragment() :
            base(
                "Touch Optimized",
                SkinCategories.Unsupported |
                    SkinCategories.Fragment |
                    SkinCategories.Custom | 
                    SkinCategories.UserSelectable)
        {
            // Marks TouchFriendlySampleSkinFragment as Required, merged with Descendent order.
            this.RegisterSkinRelationship(
                typeof(TouchFriendlySampleSkinFragment), 
                SkinMergeOrder.Descendent,
                SkinCompatibility.Required, 
                SkinMiscRelationships.Any,
                true);

            // Marks AlvaSkin as Incompatible with merge order Denied, the opposite settings to the
            // link above.
            this.RegisterSkinRelationship(
                typeof(AlvaSkin), 
                SkinMergeOrder.Denied,
                SkinCompatibility.Incompatible, 
                SkinMiscRelationships.Any, 
                true);
        }
    }
}
