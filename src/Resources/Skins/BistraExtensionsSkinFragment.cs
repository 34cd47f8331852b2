/*
 * Declares a hidden, supported skin fragment registered under the name BistraNamedExtensionsSkin,
 * and holds three Button fields named for OK, Cancel and help.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{

    [SuppressMessage(
        "Microsoft.Naming", 
        "CA1710:IdentifiersShouldHaveCorrectSuffix",
        Justification = "Too much history with these names to change them.")]
    [SuppressMessage(
        "Microsoft.Naming", 
        "CA1704:IdentifiersShouldBeSpelledCorrectly",
        MessageId="Bistra")]
    public partial class BistraExtensionsSkinFragment : Skin
    {
        /// <summary>
        /// The code shown here never assigns or reads these internal Button fields, so CA1823 is
        /// silenced on each of them.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Performance", 
            "CA1823:AvoidUnusedPrivateFields")]
        internal Button buttonOK;

        [SuppressMessage(
            "Microsoft.Performance", 
            "CA1823:AvoidUnusedPrivateFields")]
        internal Button buttonCancel;

        [SuppressMessage(
            "Microsoft.Performance", 
            "CA1823:AvoidUnusedPrivateFields")]
        internal Button m_helpButton;

        /// <summary>
        /// Its categories include Hidden, one of the flags that UXManager.AmbientSkinNames passes
        /// with SkinMatchingModes.Not.
        /// </summary>
        public BistraExtensionsSkinFragment()
            :base("BistraNamedExtensionsSkin", 
                SkinCategories.Supported |
                SkinCategories.Fragment |
                SkinCategories.Hidden)
        {
        }
    }

}
