/*
 * Defines the "Bistra Dark" skin, a supported, foundational, custom and user-selectable skin. Its
 * constructor registers three relationships: BaseSkin and BistraExtensionsSkinFragment as required
 * descendent merges, and Midnight as an optional parent limited to color.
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
    public partial class BistraDark : Skin
    {
        /// <summary>
        /// The dark variant of "Bistra". Midnight is its default color scheme.
        /// </summary>
        public BistraDark()
            :base("Bistra Dark",
                SkinCategories.Supported |
                    SkinCategories.Foundational |
                    SkinCategories.Custom |
                    SkinCategories.UserSelectable)
        {
            // BaseSkin and the Bistra extensions fragment are both marked Required, so Bistra Dark
            // is registered as depending on them.
            this.RegisterSkinRelationship(typeof(BaseSkin), SkinMergeOrder.Descendent, SkinCompatibility.Required, SkinMiscRelationships.Any, true);
            this.RegisterSkinRelationship(typeof(BistraExtensionsSkinFragment), SkinMergeOrder.Descendent, SkinCompatibility.Required, SkinMiscRelationships.Any, true);
            // This differs from BistraLight only in naming Midnight here, so the two variants
            // share structure and differ in color scheme.
            this.RegisterSkinRelationship(typeof(Midnight), SkinMergeOrder.Parent, SkinCompatibility.Optional, SkinMiscRelationships.Color, true);
        }
    }
}
