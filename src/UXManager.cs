using System;
using System.Collections.ObjectModel;

using Agilent.Ccl.Wsl.UI.Managers;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.Ccl.Wsl.UI
{
    public static class UXManager
    {
        public static void Initialize() {
            // "Bistra" is the foundational skin used when no name is given.
            Initialize("Bistra");
        }

        /// <param name="defaultSkinName">The skin name.</param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "This method *does* validate the defaultSkinName argument.")]
        public static void Initialize(string defaultSkinName) {
            // Null, empty and whitespace-only names are all rejected before any manager state is
            // touched.
            if (string.IsNullOrWhiteSpace(defaultSkinName)) {
                throw new ArgumentException("Argument cannot be empty or null", "defaultSkinName");
            }

            // The foundational skin is set first, then fonts are installed and the virtual desktop
            // rectangle is refreshed; a throw from an earlier step skips the later ones.
            SkinManager.Instance.FoundationalSkin = defaultSkinName;
            FontManager.Instance.InstallFontResources();
            ScreenManager.UpdateVirtualDesktopRect();
        }

        public static ReadOnlyCollection<string> ColorSchemeNames {
            get { 
                // Searches for Supported, Color and UserSelectable with Inclusive matching;
                // Midnight and Platinum carry all three flags.
                return SkinManager.Instance.FindSkinNames(
                    SkinCategories.Supported | 
                        SkinCategories.Color |
                        SkinCategories.UserSelectable, 
                    SkinMatchingModes.Inclusive); 
            }
        }

        /// <summary>
        /// Currently targeted color scheme at runtime.
        /// </summary>
        public static string ColorScheme {
            get { 
                return SkinManager.Instance.ColorSkinFragment; 
            }
            set { 
                // The value is passed straight through; no validation happens here.
                SkinManager.Instance.ColorSkinFragment = value; 
            }
        }

        /// <summary>
        ///     a collection of skin names.  These skins
        ///     all change the look and feel of the
        ///     appliction windows.
        /// </summary>
        /// <value>
        ///     collection of skin names.
        /// </value>
        public static ReadOnlyCollection<string> SkinNames {
            get { 
                // Same search as ColorSchemeNames, but with Foundational in place of Color; none
                // of the fragments in this library carry Foundational.
                return SkinManager.Instance.FindSkinNames(
                    SkinCategories.Supported | 
                        SkinCategories.Foundational | 
                        SkinCategories.UserSelectable, 
                    SkinMatchingModes.Inclusive); 
            }
        }

        /// <summary>
        /// Currently targeted skin (foundation) at runtime.
        /// </summary>
        public static string Skin {
            get { 
                return SkinManager.Instance.FoundationalSkin; 
            }
            set { 
                // Same assignment Initialize makes, but without its null or whitespace check.
                SkinManager.Instance.FoundationalSkin = value; 
            }
        }


        public static ReadOnlyCollection<string> AmbientSkinNames {
            get {
                // Uses Not matching on Unsupported, Foundational, Color and Hidden; of the skins
                // here, only Chrome Mode and Kiosk Mode carry none of these flags.
                return SkinManager.Instance.FindSkinNames(
                            SkinCategories.Unsupported | 
                            SkinCategories.Foundational | 
                            SkinCategories.Color | 
                            SkinCategories.Hidden, SkinMatchingModes.Not);
            }
        }


        /// <summary>
        /// Toggles an individual skin (fragment or foundation) on or off.
        /// </summary>
        /// <param name="fragment">Name of the fragment.</param>
        /// <param name="active"><c>true</c> if fragment should be activated; otherwise <c>false</c>.</param>
        public static void ToggleAmbientSkin(string fragment, bool active) {
            // The fragment is identified by its registered name, such as "Kiosk Mode", not by its
            // class name.
            SkinManager.Instance.SkinFragment(fragment, active);
        }        
    }
}
