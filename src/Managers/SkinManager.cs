using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Agilent.Ccl.Wsl.UI.Resources.Skins;

namespace Agilent.Ccl.Wsl.UI.Managers
{
    public class SkinManager : INotifyPropertyChanged
    {
        #region private declarations

        /// <summary>
        /// This is set before any skin is registered, so a call to Instance made while Initialize
        /// is still running returns the half-filled manager instead of starting Initialize again.
        /// </summary>
        static private bool _initialized = false;
        static private Lazy<SkinManager> s_instance =
            new Lazy<SkinManager>(() => new SkinManager());

        #endregion private declarations

        /// <summary>
        /// Used to ensure one and only one instance of the
        /// SkinManager class can exist in a process. The instance is created
        /// on 1st access.
        /// </summary>
        public static SkinManager Instance
        {
            get
            {
                // Lazy only guards creation of the object. The registry is filled on first access
                // through this getter, not in the constructor.
                var instance = s_instance.Value;

                if (!_initialized)
                {
                    instance.Initialize();
                }

                return instance;
            }
        }

        private string _foundationalskin = String.Empty;

        private List<Skin> _skinDictionaries = new List<Skin>();

        #region Constructors
        /// <summary>
        /// Private constructor for internal initialization
        /// </summary>
        private SkinManager()
        {
        }

        private void Initialize()
        {
            _initialized = true;

            // The virtual desktop bounds are refreshed once, when the skin registry is first
            // built.
            ScreenManager.UpdateVirtualDesktopRect();

            //NOTE: Order's matching

            AddSkin(new BaseSkin());

            // Registration order is the order FindSkinInstances returns. Recovery after a failed
            // switch takes the first suitable skin in this order, so moving a line changes which
            // fallback is picked.
            AddSkin(new BistraExtensionsSkinFragment());

            AddSkin(new SystemSkin());

            AddSkin(new AlvaSkin());

            AddSkin(new BistraDark());

            AddSkin(new BistraLight());

            AddSkin(new Midnight());

            AddSkin(new Platinum());

            AddSkin(new ChromeSkinFragment());

            AddSkin(new KioskSkinFragment());
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// To offer a consistent simple interface for either Agilent UI or user supplied UI, so long
        /// as they are derived and a factory can instantiate them. 
        /// A skin is added to a central collection that other aspects of the Skin managemnt process use
        /// Under the covers this new skin instance is added to the Merged dictionary list of resources.
        /// </summary>
        /// <param name="newSkin"></param>
        public void AddSkin(Skin newSkin)
        {
            // A null skin, or one that fails its preload check, is dropped without any message.
            // Callers cannot tell it was rejected except by finding it absent later.
            if (newSkin == null || !newSkin.VerifyPreloadedSkin())
            {
                return;
            }

            // A skin that is already registered is skipped, so adding the same instance twice has
            // no effect.
            if (!_skinDictionaries.Contains(newSkin))
            {
                _skinDictionaries.Add(newSkin);
            }
        }

        /// <summary>
        /// Reverse of AddSkin. See AddSkin
        /// </summary>
        /// <param name="existingSkin"></param>
        public void RemoveSkin(Skin existingSkin)
        {
            if (existingSkin == null)
            {
                return;
            }

            // The resources are torn out of the application dictionary before the entry is
            // dropped, so the removed skin no longer styles the UI.
            existingSkin.ForceRemoveFromApplicationDictionary();

            _skinDictionaries.Remove(existingSkin);
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// The foundational skin is the layered UI style that will be applied onto the application.
        /// This is also commonly called the "skin." Usually the foundational skin layers other skins and
        /// skin fragments on top of itself. 
        /// Setting this to a string will trigger a UI change and the SkinChanged Event will be issued. 
        /// </summary>
        public string FoundationalSkin
        {
            get { return _foundationalskin; }
            set
            {
                // The lookup ignores case, so "system" and "System" find the same skin.
                var newSkin = FindSkinInstance(value);

                SkinChangedEventArgs skinChangeArgs = new SkinChangedEventArgs();

                if (newSkin != null)
                {
                    // The previous skin is read here, before _foundationalskin changes, so the
                    // event reports the skin being replaced.
                    if (ChangeOneOfNSkin(FoundationalSkinInstance, newSkin, SkinCategories.Foundational))
                    {
                        //Raise Event 
                        skinChangeArgs.PreviousSkin = FoundationalSkinInstance;
                        skinChangeArgs.NewSkin = newSkin;
                        skinChangeArgs.Category = newSkin.Category;
                        // The stored name takes the registered skin's own casing, not the casing
                        // of the string passed in.
                        _foundationalskin = newSkin.Name;
                    }
                    else
                    {
                        // On failure the event is still raised. A null PreviousSkin together with
                        // the current skin as NewSkin tells listeners that nothing changed.
                        skinChangeArgs.PreviousSkin = null;

                        if (FoundationalSkinInstance != null)
                        {
                            skinChangeArgs.NewSkin = FoundationalSkinInstance;
                            skinChangeArgs.Category = FoundationalSkinInstance.Category;
                        }

                        Trace.WriteLine("The attempt to set the new foundational skin failed. Attempting to recover by Retaining the existing foundational skin or reverting to the system skin");
                    }

                    // The event and the notification fire whenever the name resolves to a skin,
                    // whether or not the switch worked. An unknown name raises neither.
                    OnSkinChanged(skinChangeArgs);
                    OnPropertyChanged("FoundationalSkin");
                }
                else
                {

                    Trace.WriteLine("Could not locate the foundational skin type given the string name. Retaining the existing foundational skin");
                }
            }
        }

        /// <summary>
        /// Returns an instance of the current foundational skin
        /// </summary>
        public Skin FoundationalSkinInstance
        {
            // This looks the skin up by name on every read. If the stored name is not registered,
            // the result is null.
            get { return FindSkinInstance(FoundationalSkin); }
        }

        /// <summary>
        /// The color skin fragment represents a theme of color (ex White Background and dark text, or Dark Blue background and white text, etc.). 
        /// It can be applied, in addition to any foundational skins, to give the look of the application consistent theming. Obviusly it's possible
        /// to not use this and give the application a wide range of different skin fragments of color hues.
        /// </summary>
        public string ColorSkinFragment
        {
            get
            {
                // The colour theme is not stored on its own. It is read from the foundational
                // skin's Color relationships, so there is no colour theme without a foundational
                // skin.
                if (FoundationalSkinInstance == null)
                {
                    return String.Empty;
                }

                // Only relationships tagged Color are considered, whatever their merge order or
                // compatibility.
                Dictionary<Type, Tuple<SkinMergeOrder, SkinCompatibility, SkinMiscRelationships>> matchingRelationships =
                    FoundationalSkinInstance.FindMatchingSkinRelationships(SkinMergeOrder.Any,
                        SkinCompatibility.Any, SkinMiscRelationships.Color, SkinMatchingModes.Inclusive);

                Skin matchingSkin;

                if (matchingRelationships == null || matchingRelationships.Count == 0)
                {
                    return String.Empty;
                }

                else
                {
                    var result = matchingRelationships.First();
                    if (result.Equals(null))
                    {
                        return String.Empty;
                    }

                    if (result.Key == null)
                    {
                        return String.Empty;
                    }
                }

                // If several Color relationships exist, the last one returned is taken as the
                // current colour theme.
                matchingSkin = FindSkinInstance(matchingRelationships.Last().Key);

                if (matchingSkin != null)
                {
                    return matchingSkin.Name;
                }
                else
                {
                    return String.Empty;
                }
            }
            set
            {
                var newSkin = FindSkinInstance(value);

                SkinChangedEventArgs skinChangeArgs = new SkinChangedEventArgs();

                if (newSkin != null)
                {
                    //Have to special case the color skin fragments since they rely on some global keys in the
                    //foundational skin for debouncing purposes.
                    if (ChangeOneOfNSkin(ColorSkinFragmentInstance, newSkin, SkinCategories.Color))
                    {
                        //Raise Event 
                        skinChangeArgs.PreviousSkin = ColorSkinFragmentInstance;
                        skinChangeArgs.NewSkin = newSkin;
                        skinChangeArgs.Category = newSkin.Category;

                        //Make sure we remove any previous color skin relationships with the foundational skin.
                        if (FoundationalSkinInstance != null)
                        {
                            if (ColorSkinFragmentInstance != null)
                            {
                                // The old Color relationship must be removed before the new one is
                                // added. Otherwise the getter could still see the old theme,
                                // because it takes only one of several entries.
                                FoundationalSkinInstance.UnregisterSkinRelationship(ColorSkinFragmentInstance.GetType(), SkinMiscRelationships.Color);
                            }

                            //Register the new color skin fragment with the foundational skin
                            FoundationalSkinInstance.RegisterSkinRelationship(newSkin.GetType(), SkinMergeOrder.Parent, SkinCompatibility.Optional, SkinMiscRelationships.Color, true);
                        }
                    }
                    else
                    {
                        skinChangeArgs.PreviousSkin = null;
                        // On failure the current colour theme is reported as NewSkin with a null
                        // PreviousSkin, meaning nothing changed.
                        skinChangeArgs.NewSkin = ColorSkinFragmentInstance;

                        if (ColorSkinFragmentInstance != null)
                        {
                            skinChangeArgs.Category = ColorSkinFragmentInstance.Category;
                        }

                        Trace.WriteLine("The attempt to set the new color scheme skin failed. Attempting to recover by retaining the existing color scheme skin or reverting to the system skin");
                    }

                    OnSkinChanged(skinChangeArgs);
                    OnPropertyChanged("ColorSkinFragment");
                }
                else
                {

                    Trace.WriteLine("Could not locate the color scheme skin type given the string name. Retaining the existing color scheme skin");
                }
            }
        }

        /// <summary>
        /// Returns an instance of the current color skin fragment
        /// </summary>
        public Skin ColorSkinFragmentInstance
        {
            get { return FindSkinInstance(ColorSkinFragment); }
        }

        /// <summary>
        /// Allows a skin fragment to be merged or removed without popping the previosuly merged resource dictionary.
        /// This is the modern way to merge and umerge UI elements from the application. The old methods are less efficient
        /// and must pop the existing previous resource dictionaries. If caching of the visual mark up model is enabled in
        /// WSL it will maintain the state of the visual trees without destroying and rebinding. 
        /// </summary>
        /// <param name="fragment">string name of the skin fragment to change. The ones that this library defines are declared in WSL.UI.Managers.Skins.SkinIDs</param>
        /// <param name="active">Flag indicates whether to Merge or Remove the skin</param>
        public void SkinFragment(string fragment, bool active)
        {
            var thisSkin = FindSkinInstance(fragment);

            if (thisSkin != null)
            {
                // PreviousSkin and NewSkin are the same instance for a fragment. Listeners must
                // look at the fragment's own state to tell whether it was switched on or off.
                if (ChangeZeroOrOneSkin(thisSkin, active))
                {
                    //Raise Event 
                    SkinChangedEventArgs skinChangeArgs = new SkinChangedEventArgs();
                    skinChangeArgs.PreviousSkin = thisSkin;
                    skinChangeArgs.NewSkin = thisSkin;
                    skinChangeArgs.Category = thisSkin.Category;
                    OnSkinChanged(skinChangeArgs);
                }
                else
                {
                    Trace.WriteLine("The attempt to change the state of a skin fragment failed. The system recoved by turning it off");
                }
            }
            else
            {
                Trace.WriteLine("Could not locate the skin fragment type given the string name. The system will not change the state of this skin fragment");
            }
        }

        /// <summary>
        /// Allows a caller of the SkinManager singelton to find a skin instance. The DynamicSkin
        /// instances are preloaded by the manager if you using the predefined skin classes and some
        /// standard, agilent UI sets. Alternatively user suplied skin definitions can be added
        /// to the manager (as long as they are derived from DynamicSkin). Once they are added
        /// they can be found and modified along with their other properties and priorities. 
        /// </summary>
        /// <param name="skinName">Name of the skin as seen in the XAML Merged Resource Dictionary section</param>
        /// <returns>Reference to the skin instance if it is found</returns>
        public Skin FindSkinInstance(string skinName)
        {
            // SingleOrDefault throws if two registered skins have names that differ only in case,
            // so skin names must be unique ignoring case.
            return _skinDictionaries.SingleOrDefault(s => s.Name.Equals(skinName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// More type safe than the above version. You can specify a type defined at compile time instead
        /// of using something like typeof() which is a runtime construct. 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T FindSkinInstance<T>() where T : Skin
        {
            // The type must match exactly. A registered subclass of T is not returned.
            return _skinDictionaries.SingleOrDefault(s => s.GetType() == typeof(T)) as T;
        }

        /// <summary>
        /// Similar to the method that returns an instance of a Skin given the string name
        /// of the skin 
        /// </summary>
        /// <param name="skinType">The type of the skin (ex. typeof(WslBasicSkin) that you are looking for</param>
        /// <returns>Reference to the skin instance if it is found</returns>
        /// <exception cref="ArgumentException">If the specified type is not derived from Skin, an ArgumentException will be thrown</exception>
        public Skin FindSkinInstance(Type skinType)
        {
            if (!typeof(Skin).IsAssignableFrom(skinType))
            {
                throw new ArgumentException("Type '" + skinType.Name + "' is not derived from Skin", "skinType");
            }

            // As in the generic version, only an exact type match counts, not a derived type.
            return _skinDictionaries.SingleOrDefault(s => s.GetType() == skinType);
        }

        /// <summary>
        /// Allows users to query all instances of a particular skin category.
        /// A given skin instance can be any category. If the skin category is left off, the request is
        /// for all skins, regardless of category (in other words, it defers to the Mode which
        /// also defaults to Inclusive to allow query of multiple categories). 
        /// </summary>
        /// <param name="categories">Since enumeration flags, this can take single types or combinations (ex. SkinCategories.BaseOnly|SkinCategories.UserSelectable)</param>
        /// <param name="mode">The default is that the results will fit within an inclusive comparison. You can specify that the category match is exact, but should only be configured if you are only wanting to find skins whose only category is the designated category and not one of multiple categories.
        /// </param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We're not interested in being cross language compliant")]
        public ReadOnlyCollection<Skin> FindSkinInstances(SkinCategories categories = SkinCategories.Any, SkinMatchingModes mode = SkinMatchingModes.Inclusive)
        {
            // None returns null here. FindSkinNames returns an empty list for the same input.
            if (categories == SkinCategories.None)
            {
                return null;
            }
            else if (categories.HasFlag(SkinCategories.Any))
            {
                // Any returns a read-only view of the live registry, so later AddSkin and
                // RemoveSkin calls show through it. The filtered branch returns a snapshot
                // instead.
                return _skinDictionaries.AsReadOnly();
            }
            else
            {
                var allCategories = from s in _skinDictionaries
                                    where s.IsSkinCategory(categories, mode)
                                    select s;

                return allCategories == null ? null : allCategories.ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Allows users to query all the skin objects associated with the Skin Manager by their string name.
        /// A given skin instance can be any category. If the skin category is left off, the request is
        /// for all skins, regardless of category (in other words, it defers to the Mode which
        /// also defaults to Inclusive to allow query of multiple categories). 
        /// </summary>
        /// <param name="categories">Since enumeration flags, this can take single types or combinations (ex. SkinCategories.BaseOnly|SkinCategories.UserSelectable)</param>
        /// <param name="mode">The default is that the results will fit within an inclusive comparison. You can specify that the category match is exact, but should only be configured if you are only wanting to find skins whose only category is the designated category and not one of multiple categories.
        /// </param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We're not interested in being cross language compliant")]
        public ReadOnlyCollection<string> FindSkinNames(SkinCategories categories = SkinCategories.Any, SkinMatchingModes mode = SkinMatchingModes.Inclusive)
        {
            // This always returns a collection, never null, so callers can enumerate it without a
            // check.
            ReadOnlyCollection<string> names = new ReadOnlyCollection<string>(new List<string>());

            if (categories == SkinCategories.None)
            {
                return names;
            }
            else
            {
                ReadOnlyCollection<Skin> skins = FindSkinInstances(categories, mode);

                if (skins != null)
                {
                    var stringNames = from skin in skins
                                      select skin.Name;

                    return stringNames != null ? stringNames.ToList().AsReadOnly() : names;
                }
                else
                {
                    return names;
                }
            }
        }

        #endregion Public Methods

        #region SkinChanged event.

        /// <summary>
        /// Client code subscribes to this event to get notified from this class
        /// when color or general skin changes occur
        /// </summary>
        public event EventHandler<SkinChangedEventArgs> SkinChanged;

        /// <summary>
        /// OnSkinChanged raises the SkinChanged event with our new event args.
        /// </summary>
        /// <param name="e">Args indicating what the new skin name was</param>
        protected virtual void OnSkinChanged(SkinChangedEventArgs e)
        {
            //Fix up any system UI elements. The easiest way to handle this
            //is to trap any instance that is not derived from AcclWindowBase that are 
            //derived from Window, extract the Default Style Key using a static object instance
            FixupVanillaWindows();

            // The delegate is copied first, so a handler that unsubscribes on another thread
            // between the check and the call cannot cause a null invocation.
            var sh = SkinChanged;
            if (sh != null)
            {
                sh(this, e);
            }
        }

        #endregion SkinChanged event.

        #region ConfigChanged event

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var tmp = PropertyChanged;
            if (tmp != null)
            {
                tmp(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion ConfigChanged event

        #region Private methods

        /// <summary>
        /// This removes Skin resources from the application resources dictionary.
        /// 
        /// WARNING: This may tear down an important foundational XAML resource that is
        /// needed for the Application level view to exist. It's strongly recommened that
        /// all skins have the appropriate dependency relationships so that they are merged and
        /// unmerged with other UI skins. 
        /// </summary>
        /// <param name="existingSkin"></param>
        /// <returns></returns>
        private SkinMergeStatus RemoveSkinResources(Skin existingSkin)
        {
            // Both helpers expect the skin to be registered already. Callers check this first,
            // because these asserts only report the problem and do not stop the call.
            Trace.Assert(existingSkin != null);
            Trace.Assert(_skinDictionaries.Contains(existingSkin));

            return existingSkin.Unmerge();
        }

        private SkinMergeStatus InstallSkinResources(Skin newSkin)
        {
            Trace.Assert(newSkin != null);
            Trace.Assert(_skinDictionaries.Contains(newSkin));

            return newSkin.Merge();
        }

        /// <summary>
        /// Given two skins from the same category of one of 3 types, applies the new skin (if new skin is not null) 
        /// after removing the old skin (if it is not null). Given a switch between two different skins in the same category 
        /// this is a one step process to switch between two different skins without raising any erros. The remove would simply
        /// set the system controls for example. 
        /// 
        /// 
        /// </summary>
        /// <param name="newSkin">Name of the new skin or null. Is execute if not null.</param>
        /// <param name="oldSkin">Name of the old skin or null. Is merged out if not null. If you pass in the same value of newSkin, no events will be generated.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly")]
        private bool ChangeOneOfNSkin(Skin oldSkin, Skin newSkin, SkinCategories category)
        {
            // Each check below asks the user whether to go on. A "proceed" answer keeps going past
            // the problem instead of stopping.
            if (!_skinDictionaries.Contains(newSkin))
            {
                string message = String.Format("UI Skin change error: Can't find the desired skin in the registered list of skins that the Skin Manager knows about.\n\nHave you registered the {0} skin with a call to SkinManager.Instance.AddSkin()?",
                    newSkin.Name);

                if (!UserUIErrorHandling.ProceedRequested(message))
                {
                    return false;
                }
            }

            if (!newSkin.IsSkinCategory(category, SkinMatchingModes.Inclusive))
            {
                string message = String.Format("UI Skin change error: The skin you are attempting to change to is not marked with the valid skin category = {0}.\n\nEither configure these skins appropriately in their constructors or reconsider what you are trying to do",
                    category.ToString());

                if (!UserUIErrorHandling.ProceedRequested(message))
                {
                    return false;
                }
            }

            // A null old skin, or one with a blank name, means there is nothing to remove, and the
            // new skin is simply installed.
            if (oldSkin != null && !string.IsNullOrWhiteSpace(oldSkin.Name))
            {
                if (!oldSkin.IsSkinCategory(category, SkinMatchingModes.Inclusive))
                {
                    string message = String.Format("UI Skin change error: The skin you are attempting to change from and remove is not marked with the valid skin category = {0}. Either configure these skins appropriately in their constructors or reconsider what you are trying to do",
                        category.ToString());

                    if (!UserUIErrorHandling.ProceedRequested(message))
                    {
                        return false;
                    }
                }

                // The old skin is removed before the new one is merged. If the install then fails,
                // the old one is already gone, which is why recovery follows.
                if (RemoveSkinResources(oldSkin) != SkinMergeStatus.Success)
                {

                    string message = String.Format("UI Skin change error: The attempt to clean up the existing skin {0} in anticipation of a new skin has failed.\n\nSince the UI may be in a unkown/bad state with a partial tear down of the existing skin we will at least attempt to continue and apply the new skin",
                        oldSkin.Name);

                    if (!UserUIErrorHandling.ProceedRequested(message))
                    {
                        return false;
                    }
                }
            }

            if (InstallSkinResources(newSkin) != SkinMergeStatus.Success)
            {
                string message = String.Format("UI Skin change error: The attempt to install the skin {0} failed.\nAt this point we can't attempt to retain the existing skin since it was removed.\n" +
                                               "We don't want the app to fail or throw an exception because of the UI\n" +
                                               "The most reasonable thing to do at this point is attempt to return to the previous skin\n" +
                                               "and simply report that no change occurred.\n",
                                               newSkin.Name);

                if (!UserUIErrorHandling.ProceedRequested(message))
                {
                    return false;
                }

                //Since we've asked the user to proceed, make an attempt to recover gracefully
                if (!AttemptRecoverySkinChangeFailure(newSkin, oldSkin, category))
                {
                    message = String.Format("UI Skin change error: \n" +
                               "All attempts to recover the UI from the attempted skin change has failed.\n" +
                               "The style and colors of your UI are most likely corrupt\n" +
                               "It is recommended that you restart however if you need to save your state or data please do so\n");

                    if (!UserUIErrorHandling.ProceedRequested(message))
                    {
                        return false;
                    }
                }

                // This returns false even when recovery worked, so the caller reports a failed
                // change. Recovery may still have changed the stored foundational name.
                return false;
            }

            return true;
        }

        private bool ChangeZeroOrOneSkin(Skin fragment, bool Active)
        {
            if (fragment == null)
            {
                Trace.WriteLine("Could not locate the skin type given the string name. This skin wil not be applied");
                return false;
            }

            if (!fragment.IsSkinCategory(SkinCategories.Fragment, SkinMatchingModes.Inclusive))
            {
                Trace.WriteLine("The Skin whose active state you are attempting to change is not a skin fragment. Only skin fragments can be merged or removed without popping the merged dictionary stack");
                return false;
            }
            if (!_skinDictionaries.Contains(fragment))
            {
                Trace.WriteLine("Unknown skin fragment = " + fragment.Name);
                return false;
            }

            if (Active)
            {
                var mergeStatus = InstallSkinResources(fragment);

                // Denied counts as success here. The fragment is then treated as active and its
                // ambient relationships are registered.
                if (mergeStatus == SkinMergeStatus.Success || mergeStatus == SkinMergeStatus.Denied)
                {
                    if (!RegisterAmbientSkinRelationship(fragment))
                    {
                        // If registration fails, the merge is undone so the fragment does not stay
                        // half-applied.
                        RemoveSkinResources(fragment);
                        UnregisterAmbientSkinRelationship(fragment);
                        return false;
                    }
                    return true;
                }
            }
            else
            {
                // Switching a fragment off always reports success, whatever the unmerge returns.
                RemoveSkinResources(fragment);
                UnregisterAmbientSkinRelationship(fragment);
                return true;
            }
            return false;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "fragment")]
        private static bool RegisterAmbientSkinRelationship(Skin fragment)
        {
            // The fragment becomes an ambient ancestor of every foundational or user-selectable
            // skin it is not marked incompatible with. The check looks both ways and follows merge
            // relationships.
            foreach (Skin skin in Instance.FindSkinInstances(SkinCategories.Foundational | SkinCategories.UserSelectable, SkinMatchingModes.Inclusive))
            {
                if (fragment.IsCompatible(skin,
                        SkinCompatibility.Incompatible,
                        SkinMatchingModes.Inclusive | SkinMatchingModes.TraverseMergeRelationships | SkinMatchingModes.TwoWay))
                {
                    skin.RegisterSkinRelationship(fragment.GetType(), SkinMergeOrder.Ancestor, SkinCompatibility.Optional, SkinMiscRelationships.Ambient, false);
                }
            }

            return true;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "fragment")]
        private static bool UnregisterAmbientSkinRelationship(Skin fragment)
        {
            foreach (Skin skin in Instance.FindSkinInstances(SkinCategories.Foundational | SkinCategories.UserSelectable, SkinMatchingModes.Inclusive))
            {
                skin.UnregisterSkinRelationship(fragment.GetType(), SkinMiscRelationships.Ambient);
            }

            return true;
        }

        /// <summary>
        /// The recovery tries, in order: reinstall the second argument; another skin of the same
        /// category; remove all active skins and fall back to "System". Each step shows a message
        /// box.
        /// </summary>
        private bool AttemptRecoverySkinChangeFailure(Skin originalSkin, Skin newSkin, SkinCategories category)
        {
            if (newSkin == null)
            {
                return false;
            }

            if (InstallSkinResources(newSkin) != SkinMergeStatus.Success)
            {
                //1. Next try any other skin in the same category, this will provide at least some UI to the user
                var allSkins = Instance.FindSkinInstances(category, SkinMatchingModes.Inclusive);
                // This picks the first skin of the category, in registration order, after skipping
                // leading entries that are either of the two skins involved.
                newSkin = allSkins.SkipWhile(skin => skin == originalSkin
                    || skin == newSkin).FirstOrDefault();

                if (newSkin == null || InstallSkinResources(newSkin) != SkinMergeStatus.Success)
                {
                    //2. Remove all the active skins
                    var activeSkins = Instance.FindSkinInstances(SkinCategories.Active, SkinMatchingModes.Inclusive);

                    // Every active skin is forced out before the system skin goes in, so the
                    // system look is not layered on leftover resources.
                    foreach (Skin skin in activeSkins)
                    {
                        skin.ForceRemoveFromApplicationDictionary();
                    }

                    //3. Fall back to the system skin
                    newSkin = FindSkinInstance("System");

                    if (newSkin == null || InstallSkinResources(newSkin) != SkinMergeStatus.Success)
                    {
                        MessageBox.Show("A declared skin incompatibility relationship caused the desired skin to fail to merge\n\n" +
                            "All attempts to recover have failed. The look and feel of your UI may be compromised. Please save all work and restart the application", "Incompatible skin relationship was honored");

                        return false;
                    }
                    else
                    {
                        MessageBox.Show("A declared skin incompatibility relationship caused the desired skin to fail to merge\n\n" +
                            "Reverting to the existing/previous skin also failed\n" +
                            "Attempts to choose a compatible skin of the same category also failed\n" +
                            "The system has automatically reverted to the default Microsoft look", "Incompatible skin relationship was honored");

                        // This branch returns before the fixup below. It sets the foundational
                        // name directly, even when the category being changed was Color.
                        _foundationalskin = "System";

                        return true;
                    }
                }
                else
                {
                    MessageBox.Show("A declared skin incompatibility relationship caused the desired skin to fail to merge\n\n" +
                                    "Reverting to the existing/previous skin also failed\n" +
                                    "The system has automatically picked a compatible skin of the same category", "Incompatible skin relationship was honored");
                }
            }
            else
            {
                MessageBox.Show("A declared skin incompatibility relationship caused the desired skin to fail to merge. " +
                    "The system has reverted to the existing/previous skin", "Incompatible skin relationship was honored");
            }

            #region skin member data fixup

            // The stored state is made to match whatever skin recovery installed. A foundational
            // change updates the name. A colour change moves the foundational skin's Color
            // relationship to the installed skin.
            if (category.HasFlag(SkinCategories.Foundational))
            {
                _foundationalskin = newSkin.Name;
            }
            else if (category.HasFlag(SkinCategories.Color))
            {
                // This needs a current foundational skin and a non-null first argument. Both are
                // used without a null check.
                FoundationalSkinInstance.UnregisterSkinRelationship(originalSkin.GetType(), SkinMiscRelationships.Color);

                FoundationalSkinInstance.RegisterSkinRelationship(newSkin.GetType(), SkinMergeOrder.Parent, SkinCompatibility.Optional, SkinMiscRelationships.Color, true);
            }

            #endregion

            return true;
        }
        /// <summary>
        /// When someone is using a Window that belongs to the system domain (not AcclWindowBase)
        /// for instance WSL delay loads Microsoft's Dock Window Control which is derived from
        /// Window and is unable to rebind to dynamic resources when the style or brush values
        /// change. This code will apply the current default style if we are dealing with a non-Agilent
        /// window and then will treat it the same.
        /// </summary>
        private static void FixupVanillaWindows()
        {
            var windows = System.Windows.Application.Current.Windows;
            foreach (Window window in windows)
            {
                //If the window is not AcclWindowBase but derived from Window, then handle style changes
                // so that the System UI elements get the appropriate brushes
                if (!typeof(AcclWindowBase).IsAssignableFrom(window.GetType()) &&
                    (typeof(Window).IsAssignableFrom(window.GetType())))
                {
                    // SetResourceReference binds the style to the window's default style key as a
                    // dynamic resource, so later dictionary merges restyle the window again
                    // without another call.
                    window.SetResourceReference(FrameworkElement.StyleProperty,
                        DefaultStyleKeyRetriever.GetDefaultStyleKey(window));
                }
            }
        }


        #endregion Private methods
    }

    /// <summary>
    /// The WPF design blend window designer will throw an error if you try to get the
    /// DefaultStyleKey from a control. It says it's protected, in Beta2, and yet we are
    /// deriving from it. This should work as a work around. We are able to access this.
    /// </summary>
    class DefaultStyleKeyRetriever : Control
    {
        /// <summary>
        /// The class derives from Control so it can read the protected static
        /// DefaultStyleKeyProperty. It returns the key the given control uses to find its implicit
        /// style.
        /// </summary>
        public static object GetDefaultStyleKey(Control control)
        {
            return control.GetValue(DefaultStyleKeyProperty);
        }
    }

}
