/*
 * Defines the skin named Alva with its category flags and, in its constructor, registers its
 * relationships to BaseSkin and Midnight.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Too much history with these names to change them.")]
    public partial class AlvaSkin : Skin
    {
        public AlvaSkin()
            : base("Alva", SkinCategories.Supported | SkinCategories.Foundational | SkinCategories.Custom | SkinCategories.UserSelectable)
        {
            // BaseSkin is registered as Required and Descendent, and Midnight as Optional, Parent
            // and Color.
            this.RegisterSkinRelationship(typeof(BaseSkin), SkinMergeOrder.Descendent, SkinCompatibility.Required, SkinMiscRelationships.Any, true);
            this.RegisterSkinRelationship(typeof(Midnight), SkinMergeOrder.Parent, SkinCompatibility.Optional, SkinMiscRelationships.Color, true);
        }
    }
}
