/*
 * Defines the skin registered under StandardSkinNames.Bistra, with the same categories as Bistra
 * Dark. Its constructor registers BaseSkin and BistraExtensionsSkinFragment as required descendent
 * merges and Platinum as an optional parent limited to color. That Platinum relationship is the
 * only thing that sets it apart from BistraDark.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{
    [SuppressMessage(
        "Microsoft.Naming", 
        "CA1710:IdentifiersShouldHaveCorrectSuffix",
        Justification="Too much history with these names to change them.")]
    [SuppressMessage(
        "Microsoft.Naming", 
        "CA1704:IdentifiersShouldBeSpelledCorrectly",
        MessageId="Bistra")]
    public partial class BistraLight : Skin
    {
        /// <summary>
        /// Registered as "Bistra", the skin UXManager.Initialize() starts with. Platinum is its
        /// default color scheme.
        /// </summary>
        public BistraLight()
            :base(StandardSkinNames.Bistra,
                SkinCategories.Supported |
                    SkinCategories.Foundational |
                    SkinCategories.Custom |
                    SkinCategories.UserSelectable)
        {
            // The two Required relationships match BistraDark's, so both variants rest on the same
            // base skin and extension fragment.
            this.RegisterSkinRelationship(typeof(BaseSkin), SkinMergeOrder.Descendent, SkinCompatibility.Required, SkinMiscRelationships.Any, true);
            this.RegisterSkinRelationship(typeof(BistraExtensionsSkinFragment), SkinMergeOrder.Descendent, SkinCompatibility.Required, SkinMiscRelationships.Any, true);
            // Using Platinum here instead of Midnight is what makes this the light variant.
            this.RegisterSkinRelationship(typeof(Platinum), SkinMergeOrder.Parent, SkinCompatibility.Optional, SkinMiscRelationships.Color, true);
        }
    }
}
