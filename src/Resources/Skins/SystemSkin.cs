using System.Diagnostics.CodeAnalysis;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{
    [SuppressMessage(
        "Microsoft.Naming", 
        "CA1710:IdentifiersShouldHaveCorrectSuffix",
        Justification="Too much history with these names to change them.")]
    public partial class SystemSkin : Skin
    {
        /// <summary>
        /// The Microsoft look. Its System category makes every Custom skin incompatible with it,
        /// so it merges no other skin and carries its own window styles.
        /// </summary>
        public SystemSkin()
            :base(StandardSkinNames.System,
                SkinCategories.Supported |
                    SkinCategories.Foundational |
                    SkinCategories.System |
                    SkinCategories.UserSelectable)
        {
        }
    }
}
