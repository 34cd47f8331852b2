/*
 * Decides which platform-specific resource dictionaries are merged into the application's
 * resources, keyed by a Platform level that is either detected from the OS version or forced
 * through the PlatformLevel setter. It keeps two keyed maps, one internal and one for custom
 * dictionaries added by callers. Applying first unmerges every entry of a map that is currently
 * merged, then merges that map's entry for the current level, doing the internal map before the
 * custom one. A skin change, a forced level or an explicit ApplyPlatformResources call triggers
 * this, while adding a custom dictionary only changes the map until the next apply.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Agilent.Ccl.Wsl.UI.Managers
{
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "PlatformManager")]
    public class PlatformManager
    {
        //private
        private PlatformManager()
        {
            // This runs once, on first access to Instance, so from then on every skin change
            // re-runs the clear-and-apply using whatever PlatformLevel reports at that moment.
            SkinManager.Instance.SkinChanged += new EventHandler<SkinChangedEventArgs>(UpdatePlatformResources);
        }

        private void UpdatePlatformResources(object sender, SkinChangedEventArgs e)
        {
            ClearPlatformResources();
            ApplyPlatformResources();
        }

        //internal
        internal static bool AddPlatformDictionary(Dictionary<Platform, ResourceDictionary> dictionary, Platform platform, ResourceDictionary platformResources)
        {
            // With a null map nothing changes; the call only traces and returns false.
            if (dictionary == null)
            {
                Trace.WriteLine("The platform dictionaries object is null. Cannot add a new platform specific resource dictionary at this time");
                return false;
            }

            // Only one dictionary is allowed per platform: a second add for the same key returns
            // false and keeps the first, so replacing one needs a remove first.
            if (dictionary.ContainsKey(platform))
            {
                Trace.WriteLine("A platform specific resource dictionary for this platform already exists. You're only allowed one resource dictionary to account for all platform specific needs");
                return false;
            }

            // A null platformResources is stored too, and ApplyPlatformDictionary later skips it.
            // Nothing is merged here; the entry takes effect at the next apply.
            dictionary.Add(platform, platformResources);
            return true;
        }

        internal static bool RemovePlatformDictionary(Dictionary<Platform, ResourceDictionary> dictionary, Platform platform)
        {
            if (dictionary == null)
            {
                Trace.WriteLine("The platform dictionaries object is null. Cannot add a new platform specific resource dictionary at this time");
                return false;
            }

            if (dictionary.ContainsKey(platform))
            {
                ResourceDictionary platformDictionary = dictionary[platform];
                if (dictionary.Remove(platform))
                {
                    // A dictionary merged for the active platform leaves the application
                    // resources too, since later clears no longer find it.
                    Application.Current.Resources.MergedDictionaries.Remove(platformDictionary);
                    return true;
                }

                Trace.WriteLine("Failed to remove the entry from the platform specific dictionary");
                return false;
            }

            // An unknown platform returns false and unmerges nothing.
            Trace.WriteLine("The resource dictionary you are attempting to remove does not exist. Operation failed");
            return false;
        }

        internal void ApplyPlatformDictionary(Dictionary<Platform, ResourceDictionary> dictionary)
        {
            if (dictionary == null)
            {
                return;
            }

            //always clear to start, to insure that if another skin had been activated, it will be removed first
            ClearPlatformDictionary(dictionary);
            // Only the entry for the current level is merged. If that level has no entry, nothing
            // is added, but the clear above has still removed any other level's dictionary.
            if (dictionary.ContainsKey(PlatformLevel))
            {
                ResourceDictionary platformDictionary = dictionary[PlatformLevel];
                if (platformDictionary != null)
                {
                    // Added at the end of MergedDictionaries, so its keys win over earlier merged
                    // dictionaries in WPF lookups. Because ApplyPlatformResources applies internal
                    // before custom, a custom entry overrides an internal one with the same key.
                    Application.Current.Resources.MergedDictionaries.Add(platformDictionary);
                }
            }
        }

        internal static void ClearPlatformDictionary(Dictionary<Platform, ResourceDictionary> dictionary)
        {
            if (dictionary == null)
            {
                return;
            }
            //we could just remove the referenced dictionary - but this should be more sure
            foreach (Platform platform in Enum.GetValues(typeof(Platform)))
            {
                if (dictionary.ContainsKey(platform))
                {
                    ResourceDictionary platformDictionary = dictionary[platform];
                    if (platformDictionary != null)
                    {
                        if (Application.Current.Resources.MergedDictionaries.Contains(platformDictionary))
                        {
                            Application.Current.Resources.MergedDictionaries.Remove(platformDictionary);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lazy builds the single instance on first access, which is also when the skin-change
        /// subscription is made.
        /// </summary>
        private static Lazy<PlatformManager> s_instance = new Lazy<PlatformManager>(() => new PlatformManager());
        public static PlatformManager Instance { get { return s_instance.Value; } }

        private Dictionary<Platform, ResourceDictionary> _customPlatformDictionaries = new Dictionary<Platform, ResourceDictionary>();
        private Dictionary<Platform, ResourceDictionary> _internalPlatformDictionaries = new Dictionary<Platform, ResourceDictionary>();

        /// <summary>
        /// Read only when _forcePlatform is true; otherwise the getter detects the level again on
        /// every call.
        /// </summary>
        private Platform _platformLevel = Platform.XP;      //everything assumes this is XP level unless overridden...
        private bool _forcePlatform = false;

        public Platform PlatformLevel
        {
            get
            {
                if (_forcePlatform)
                {
                    return _platformLevel;
                }

                Platform platform = Platform.XP;
                // Any PlatformID other than Win32Windows and Win32NT keeps the XP default.
                switch (Environment.OSVersion.Platform)
                {
                    case PlatformID.Win32Windows:
                        platform = Platform.XP;
                        break;
                    case PlatformID.Win32NT:
                        Version version = Environment.OSVersion.Version;
                        // A Major above 6, or 6 with a Minor above 2, maps to Windows7. For
                        // example, 6.3 and 10.0 both give Windows7, while 6.2 falls through to the
                        // Windows8 branch below.
                        if (version.Major > 6 || (version.Major == 6 && version.Minor > 2))
                        {
                            Trace.WriteLine("The OS is not recognized. Since its newer than Windows 7 we'll assume it supports WPF and the Aero interface");
                            platform = Platform.Windows7;
                        }
                        else if (version.Major <= 5)
                        {
                            // Major 5 and below, for example 5.1, is XP.
                            platform = Platform.XP;
                        }
                        else if (version.Major == 6)
                        {
                            //this gets kind of tricky when there are 2 version of 6 (ie, Vista / Win7) and Win7 also has a servicepack (so 6.1 isnt' guaranteed by MS)
                            if (version.Minor == 0)
                            {
                                platform = Platform.Vista;
                            }
                            else if (version.Minor == 1)
                            {
                                platform = Platform.Windows7;
                            }
                            else if (version.Minor == 2)
                            {
                                platform = Platform.Windows8;
                            }
                        }

                        break;
                }

                return platform;
            }
            set
            {
                // Once set, detection is bypassed for the life of the instance, since nothing here
                // resets the flag. The new level is applied right away, which also unmerges
                // whatever the old level had merged.
                _forcePlatform = true;
                _platformLevel = value;
                ApplyPlatformResources();
            }
        }

        public void ApplyPlatformResources()
        {
            ApplyPlatformDictionary(_internalPlatformDictionaries);
            ApplyPlatformDictionary(_customPlatformDictionaries);
        }

        public void ClearPlatformResources()
        {
            ClearPlatformDictionary(_customPlatformDictionaries);
            ClearPlatformDictionary(_internalPlatformDictionaries);
        }

        /// <summary>
        /// This only stores the dictionary; it is merged by the next ApplyPlatformResources, skin
        /// change or PlatformLevel set.
        /// </summary>
        public bool AddCustomPlatformDictionary(Platform platform, ResourceDictionary platformResources)
        {
            return AddPlatformDictionary(_customPlatformDictionaries, platform, platformResources);
        }

        public bool RemoveCustomPlatformDictionary(Platform platform)
        {
            return RemovePlatformDictionary(_customPlatformDictionaries, platform);
        }
    }
}
