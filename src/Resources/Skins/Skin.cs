using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Agilent.Ccl.Wsl.UI.Managers;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Markup;
using System.IO;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.Ccl.Wsl.UI.Resources.Skins
{
    /// <summary>
    /// The Skin class is used to create concrete custom skins to use in an app that 
    /// employs the Wsl UI runtime. Since Skin is derived from the WPF 
    /// ResourceDictionary class, it has all the traits of that type, so it will 
    /// hold visual attributes (such as colors, styles, etc.) of the app. However, 
    /// Skin is associated with several other properties and traits that make it
    /// unique among ResourceDictionaries so that it is easy to group it, access it,
    /// and control its runtime behaviors
    /// </summary>
    [SuppressMessage( "Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Although Skin derives from ResourceDictionary it may eventually do so much more that hinting that dictionary is a part of it seems to brittle" )]
    public class Skin : ResourceDictionary
    {
        #region ++++++++++ProtectedContent++++++++
        private readonly Dictionary<Type,Tuple<SkinMergeOrder,
                SkinCompatibility,SkinMiscRelationships>> _skinRelationships;
        private int _mergecount;
        private bool _traversing;
        private HashSet<Type> _mergedDependencies;
        /// <summary>
        /// Initializes a new instance of the Skin class.
        /// </summary>
        /// <param name="name">Short XML Moniker of skin for unique identification 
        /// on attached WSL data bindings containing the instantiation whom ever instantiates the skin and strings this variable to.</param>
        /// <param name="type">Category that skin falls into</param>
        public Skin( string name,SkinCategories type )
        {
            Name = name;
            Category = type;
            _mergecount = 0;
            _skinRelationships = new Dictionary<Type,Tuple<SkinMergeOrder,SkinCompatibility,SkinMiscRelationships>>();
            _skinCategoryRelationships = new Dictionary<SkinCategories,Tuple<SkinCompatibility,SkinCategoryPermutations>>();
            // Both relationship tables must exist before ConfigureSkin, because it registers
            // category relationships.
            ConfigureSkin();
        }

        /// <summary>
        /// Marks special case categories, and cannot be subsequently modified
        /// </summary>
        protected void ConfigureSkin()
        {
            // System and Custom are each registered as incompatible with the other, with clobber
            // on, so the rule overwrites any earlier entry for that category.
            if( IsSkinCategory( SkinCategories.System,SkinMatchingModes.Inclusive ) ) {
                RegisterSkinCategoryRelationship( SkinCategories.Custom,SkinCompatibility.Incompatible,SkinCategoryPermutations.Any,true );
            }
            if( IsSkinCategory( SkinCategories.Custom,SkinMatchingModes.Inclusive ) ) {
                RegisterSkinCategoryRelationship( SkinCategories.System,SkinCompatibility.Incompatible,SkinCategoryPermutations.Any,true );
            }

            // Only a warning: the user's answer is ignored and the line below forces the skin to
            // Inactive anyway.
            if( IsSkinCategory( SkinCategories.Active,SkinMatchingModes.Inclusive )
                || IsSkinCategory( SkinCategories.Inactive,SkinMatchingModes.Inclusive ) ) {
                string message = "Improperly configured skin: Skins cannot be marked with the \"Active\" or \"Inactive\" categories. The runtime determines this state depending on if the skin is currently being employed";
                UserUIErrorHandling.ProceedRequested( message );
            }
            // Every new skin starts Inactive. Merge flips it to Active once the skin is in the
            // application's dictionaries.
            ModifyDynamicSkinCategories( SkinCategories.Inactive );
        }

        /// <summary>
        /// Runs a series of checks to see if a skin is valid.
        /// </summary>
        /// <returns>Returns true if there are no conflicts detected or the end user decides to proceeed despite the fact that conflicts were detected</returns>
        [SuppressMessage( "Microsoft.Naming", "CA2204:Literals should be spelled correctly" )]
        public virtual bool VerifyPreloadedSkin()
        {
            if( IsSkinCategory( SkinCategories.Supported,SkinMatchingModes.Inclusive )
                && IsSkinCategory( SkinCategories.Unsupported,SkinMatchingModes.Inclusive ) ) {
                string message = "Improperly configured skin: Skins cannot be marked with both the " +
                                 " \"Supported\" and \"Unsupported\" categories. They are mutually exclusive";
                if( !UserUIErrorHandling.ProceedRequested( message ) )
                    return (false);
            }

            if( IsSkinCategory( SkinCategories.Foundational,SkinMatchingModes.Inclusive )
                && IsSkinCategory( SkinCategories.Fragment,SkinMatchingModes.Inclusive ) ) {
                string message = "Improperly configured skin: Skins cannot be marked with both the " +
                                 " \"Foundational\" and \"Fragment\" categories. They are mutually exclusive";
                if( !UserUIErrorHandling.ProceedRequested( message ) )
                    return (false);
            }

            if( IsSkinCategory( SkinCategories.System,SkinMatchingModes.Inclusive )
                && IsSkinCategory( SkinCategories.Custom,SkinMatchingModes.Inclusive ) ) {
                string message = "Improperly configured skin: Skins cannot be marked with both the " +
                                 " \"System\" and \"Custom\" categories. They are mutually exclusive";
                if( !UserUIErrorHandling.ProceedRequested( message ) )
                    return (false);
            }

            if( IsSkinCategory( SkinCategories.UserSelectable,SkinMatchingModes.Inclusive )
                && IsSkinCategory( SkinCategories.Hidden,SkinMatchingModes.Inclusive ) ) {
                string message = "Improperly configured skin: Skins cannot be marked with both the " +
                                 " \"UserSelectable\" and \"Hidden\" categories. They are mutually exclusive";
                if( !UserUIErrorHandling.ProceedRequested( message ) )
                    return (false);
            }

            // This check runs only for skins that are both Foundational and Custom, because
            // Inclusive needs every bit in the mask.
            if( IsSkinCategory( SkinCategories.Foundational | SkinCategories.Custom,SkinMatchingModes.Inclusive ) ) {
                bool foundcolor = false;
                var matches = FindMatchingSkinRelationships( SkinMergeOrder.Any,
                    SkinCompatibility.Any,
                    SkinMiscRelationships.Any,
                    SkinMatchingModes.TraverseMergeRelationships );
                foreach( var relationship in matches ) {
                    // If the dependency skin is registered with the manager, its own Color
                    // category decides. Otherwise the Color flag on the relationship entry stands
                    // in for it. This is why dependencies should be added before this skin.
                    var skin = SkinManager.Instance.FindSkinInstance( relationship.Key );
                    if( skin != null ) {
                        if( skin.IsSkinCategory( SkinCategories.Color,SkinMatchingModes.Inclusive ) ) {
                            foundcolor = true;
                            break;
                        }
                    } else {
                        if( relationship.Value.Item3.HasFlag( SkinMiscRelationships.Color ) ) {
                            foundcolor = true;
                            break;
                        }
                    }
                }
                if( !foundcolor ) {
                    string message = "Improperly configured skin: Every custom foundational skin (or one of its registerted dependee foundational skins) has to have a registered default color scheme associated with it" +
                                     "\n\n" + "Please register a default color scheme for this foundational skin (or for one of its foundational skin dependencies) with a call to RegisterSkinRelationship()" +
                                     "\n\n" + "If you have already done so you might check to see if the color scheme and/or dependency foundational skin has been registered (using the AddSkin API) with the system before this skin so that system is aware of it at the time the query happens";
                    if( !UserUIErrorHandling.ProceedRequested( message ) )
                        return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Runs a series of checks to see if a skin's true connections can only 
        /// be verified after the skin has been loaded through Application.LoadComponent
        /// </summary>
        /// <returns>Returns true if there are no conflicts detected or the end user decides to proceeed despite the fact that conflicts were detected</returns>
        [SuppressMessage( "Microsoft.Naming", "CA2204:Literals should be spelled correctly" )]
        public virtual bool VerifyLoadedSkin()
        {
            if( IsSkinCategory( SkinCategories.CustomChrome,SkinMatchingModes.Inclusive ) ) {
                foreach( var key in Keys ) {
                    var keyType = key as Type;
                    // Only styles keyed by a type whose direct base is AcclWindowBase are checked.
                    // Deeper subclasses are skipped.
                    if( keyType != null && typeof( AcclWindowBase ).Equals( keyType.BaseType ) ) {
                        var style = this[ keyType ] as Style;
                        // One qualifying style is enough to pass.
                        if( HasProperCustomChromeXAML( style ) )
                            return (true);
                    }
                }
                // we're here then nothing passed muster and we're in for it and we
                // want to shut this sucker down
                string message = "Incorrectly configured skin: Skins that are marked with the " +
                                 "\"CustomChrome\" category must have the WindowStyle property set to " +
                                 "\"None\" of at least one AcclWindowBase type style that they must  provide. " +
                                 "This means the MS bordering has been \"lopped off\" and we are providing it";
                if( !UserUIErrorHandling.ProceedRequested( message ) )
                    return (false);
            }
            return (true);
        }
        #endregion
        /// <summary>
        /// Determines if a style has a setter for the window
        /// style property that is set to "None", or is based on
        /// on one that does (recursively)
        /// </summary>
        /// <param name="style">Style to test</param>
        /// <returns>True if two are true; false otherwise</returns>
        private static bool HasProperCustomChromeXAML( Style style )
        {
            if( style == null )
                return (false);
            // Only plain Setters can set WindowStyle; event setters are skipped.
            foreach( var s in style.Setters.OfType<Setter>() ) {
                if( s.Property.Equals( Window.WindowStyleProperty )
                    && s.Value.Equals( WindowStyle.None ) ) {
                    return (true);
                }
            }
            // Follows BasedOn until a setter matches or the chain ends in null. A setter on a
            // derived style is found before the base style is reached.
            return (HasProperCustomChromeXAML( style.BasedOn ));
        }

        /// <summary>
        /// Virtual method that provides a custom concrete theme skin a way to tap 
        /// into when the base skin type is being loaded with all other components
        /// in its' dictionary
        /// </summary>
        protected virtual void Initialize() { 
            ((IComponentConnector)this).InitializeComponent(); 
        }

        // ***************** Methods, Properties, and Events **********
        /// <summary>
        /// Gets the short descriptive name associated with the xaml file that represents the skin
        /// </summary>
        /// <remarks>This will soon be deprecated for "Moniker"</remarks>
        public string Name { get; private set; }

        /// <summary>
        /// Gets or Sets the Category (or Categories) associated with this particular skin.
        /// </summary>
        public SkinCategories Category { get; set; }

        /// <summary>
        /// Modifies the dynamic nature of the skin colors as set by the app or runtime.
        /// Normally, the dynamic state of colors is kept private and is set/modified
        /// by the runtime, but it can be modified via a custom skin if the 
        /// application chooses. This method, many be called at any time with the
        /// categories set appropriately to achieve this. Normally, however this method
        /// is not called.
        /// </summary>
        /// <param name="categories"></param>
        public void ModifyDynamicSkinCategories( SkinCategories categories )
        {
            // Active is the lowest dynamic flag in SkinCategories, so any value below it holds
            // only static categories and is rejected. Mixed values above it pass this check.
            if( categories < SkinCategories.Active ) {
                string message = "Incompatible skin category: Only skin categories in the dynamic range (Active, or Inactive) can be modified at runtime. This skin category will not be updated";
                UserUIErrorHandling.ProceedRequested( message );
                return;
            }
            if( categories.HasFlag( SkinCategories.Inactive ) ) {
                // Active and Inactive are kept mutually exclusive: setting one always clears the
                // other.
                Category &= ~SkinCategories.Active;
                Category |= SkinCategories.Inactive;
            }
            // When both flags are passed, Active wins because it is applied last.
            if( categories.HasFlag( SkinCategories.Active ) ) {
                Category &= ~SkinCategories.Inactive;
                Category |= SkinCategories.Active;
            }
        }

        /// <summary>
        /// Checks if this skin is registered with the skin manager to have a particular category (or categories)
        /// </summary>
        /// <param name="categoryMask"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        [SuppressMessage( "Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We're not interested in being cross language compliant" )]
        public bool IsSkinCategory( SkinCategories categoryMask = SkinCategories.Any,
            SkinMatchingModes mode = SkinMatchingModes.Inclusive )
        {
            // only a no brainer
            if( categoryMask == SkinCategories.None )
                return (false);

            // we're not being very specific, so simplest answer
            if( categoryMask.HasFlag( SkinCategories.Any ) ) {
                return (true);
            }
            // Modes are tested in this fixed order, so if several flags are combined, Exclusive
            // beats Inclusive, then Not, then Any.
            if( mode.HasFlag( SkinMatchingModes.Exclusive ) ) {
                return (Category == categoryMask);
            }
            if( mode.HasFlag( SkinMatchingModes.Inclusive ) ) {
                // Inclusive needs every bit in the mask. Foundational|Custom therefore matches
                // only a skin with both.
                return ((Category & categoryMask) == categoryMask);
            }
            if( mode.HasFlag( SkinMatchingModes.Not ) ) {
                return ((Category & categoryMask) == 0);
            }
            if( mode.HasFlag( SkinMatchingModes.Any ) ) {
                return ((Category & categoryMask) != 0);
            }

            return (false);
        }

        /// <summary>
        /// Gets the master skin dependency relationship tables for this skin
        /// </summary>
        [SuppressMessage( "Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures" )]
        public Dictionary<Type,Tuple<SkinMergeOrder,//merge order
            SkinCompatibility,//bond character
            SkinMiscRelationships>> SkinRelationships
        {
            get { return (_skinRelationships); }
        }

        private readonly Dictionary<SkinCategories,Tuple<SkinCompatibility,
            SkinCategoryPermutations>> _skinCategoryRelationships;

        /// <summary>
        /// Gets the master skin category dependency relationship tables for this skin
        /// </summary>
        [SuppressMessage( "Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures" )]
        public Dictionary<SkinCategories,Tuple<SkinCompatibility,SkinCategoryPermutations>> SkinCategoryRelationships
        {
            get { return (_skinCategoryRelationships); }
        }

        /// <summary>
        /// Returns a list of skin the dependency relationships of which match those passed for the instance or any of it's dependent skins
        /// </summary>
        /// <param name="compatibility"></param>
        /// <returns></returns>
        [SuppressMessage( "Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures" )]
        public Dictionary<Type,Tuple<SkinMergeOrder,SkinCompatibility,
            SkinMiscRelationships>> FindMatchingSkinRelationships(
            SkinCompatibility compatibility )
        {
            return (FindMatchingSkinRelationships( SkinMergeOrder.Any,
                compatibility,SkinMiscRelationships.Any,SkinMatchingModes.Inclusive ));
        }

        /// <summary>
        /// Returns a list of skin the dependency relationships of which match those passed for the instance or any of it's dependent skins
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        [SuppressMessage( "Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures" )]
        public Dictionary<Type,Tuple<SkinMergeOrder,SkinCompatibility,SkinMiscRelationships>> FindMatchingSkinRelationships(
            SkinMergeOrder order )
        {
            return (FindMatchingSkinRelationships( order,
                SkinCompatibility.Any,SkinMiscRelationships.Any,SkinMatchingModes.Inclusive ));
        }

        /// <summary>
        /// Returns a list of skin the dependency relationships of which match
        /// those passed for the instance or any of it's dependent skins
        /// </summary>
        /// <param name="order"></param>
        /// <param name="compatibility"></param>
        /// <param name="misc"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        [SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity" )]
        [SuppressMessage( "Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures" )]
        public Dictionary<Type,Tuple<SkinMergeOrder,//merge order
            SkinCompatibility,//bond character
            SkinMiscRelationships>> FindMatchingSkinRelationships(
            SkinMergeOrder order,
            SkinCompatibility compatibility,
            SkinMiscRelationships misc,
            SkinMatchingModes mode
        )
        {
            var ret = new Dictionary<Type,Tuple<SkinMergeOrder,SkinCompatibility,SkinMiscRelationships>>();
            foreach( var relationship in SkinRelationships ) {
                // The traversal and TwoWay flags are stripped before the per-entry match. If
                // nothing is left, matching falls back to Inclusive so HasSkinRelationship still
                // gets a real comparison mode.
                var trueMode = mode & ~( SkinMatchingModes.TraverseRelationships | SkinMatchingModes.TraverseMergeRelationships | SkinMatchingModes.TwoWay );
                if( trueMode == SkinMatchingModes.None )
                    trueMode = SkinMatchingModes.Inclusive;
                if( mode.HasFlag( SkinMatchingModes.TraverseMergeRelationships ) && !HasMergeRelationship( relationship.Key ) )
                    continue;

                if( HasSkinRelationship( relationship.Key,order,compatibility,misc,trueMode ) ) {
                    // The check works on the skin type, so a type already present keeps its first
                    // entry.
                    if( !ret.ContainsKey( relationship.Key ) )
                        ret.Add( relationship.Key,relationship.Value );
                }
            }
            // this bit will also add the root as it were...
            FindMatchingSkinRelationshipsByTraversingRelationshipsTree( order,compatibility,misc,mode,ref ret );
            return (ret);
        }

        private void FindMatchingSkinRelationshipsByTraversingRelationshipsTree( 
            SkinMergeOrder order,
            SkinCompatibility compatibility,
            SkinMiscRelationships misc,
            SkinMatchingModes mode,
            ref Dictionary<Type,Tuple<SkinMergeOrder,SkinCompatibility,SkinMiscRelationships>> Matching
        )
        {
            // A skin reached again while its own traversal is running adds only its direct
            // matches, so two skins that list each other do not recurse without end.
            if( _traversing )
                return;
            _traversing = true;
            foreach( var relation in SkinRelationships ) {
                if( (mode.HasFlag( SkinMatchingModes.TraverseMergeRelationships )
                     && HasMergeRelationship( relation.Key ) )
                    || mode.HasFlag( SkinMatchingModes.TraverseRelationships ) ) {
                    var skin = SkinManager.Instance.FindSkinInstance( relation.Key );
                    if( skin != null ) {
                        var found = skin.FindMatchingSkinRelationships( order,
                            compatibility,misc,mode );
                        foreach( var rel in found ) {
                            // Dependency results are merged into the caller's table. The same
                            // rule as above applies: a skin type already present keeps its first
                            // entry.
                            if( !Matching.ContainsKey( rel.Key ) )
                                Matching.Add( rel.Key,rel.Value );
                        }
                    }
                }
            }
            _traversing = false;
        }

        /// <summary>
        /// Checks if a skin has any generic skin relationship with this skin
        /// </summary>
        /// <param name="skin"></param>
        /// <returns></returns>
        public bool HasSkinRelationship( Type skin )
        {
            return (HasSkinRelationship( skin,SkinMergeOrder.Any,SkinCompatibility.Any,SkinMiscRelationships.Any,SkinMatchingModes.Inclusive ));
        }

        /// <summary>
        /// Checks if a skin has a have the specified skin relationship with this skin
        /// </summary>
        /// <param name="skin"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public bool HasSkinRelationship( Type skin,SkinMergeOrder order )
        {
            return (HasSkinRelationship( skin,order,SkinCompatibility.Any,SkinMiscRelationships.Any,SkinMatchingModes.Inclusive ));
        }

        /// <summary>
        /// Checks if a skin has a have the specified skin relationship with this skin
        /// </summary>
        /// <param name="skin"></param>
        /// <param name="compatibility"></param>
        /// <returns></returns>
        public bool HasSkinRelationship( Type skin,SkinCompatibility compatibility )
        {
            return (HasSkinRelationship( skin,SkinMergeOrder.Any,compatibility,SkinMiscRelationships.Any,SkinMatchingModes.Inclusive ));
        }

        /// <summary>
        /// Checks if a skin has a have the specified skin relationship with this skin
        /// </summary>
        /// <param name="skin"></param>
        /// <param name="order"></param>
        /// <param name="compatibility"></param>
        /// <param name="misc"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        [SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity" )]
        [SuppressMessage( "Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We're not interested in being cross language compliant" )]
        public bool HasSkinRelationship( Type skin,SkinMergeOrder order,SkinCompatibility compatibility,
            SkinMiscRelationships misc,
            SkinMatchingModes mode = SkinMatchingModes.Inclusive
        )
        {
            var s = SkinManager.Instance.FindSkinInstance( skin );
            // A skin never counts as related to itself. This also ends recursion that reaches this
            // skin again through its dependencies.
            if( this.Equals( s ) )
                return (false);

            bool relationexists = false;
            Tuple<SkinMergeOrder,SkinCompatibility,SkinMiscRelationships> relationship;
            if( SkinRelationships.ContainsKey( skin ) ) {
                relationship = SkinRelationships[skin];

                if( mode.HasFlag( SkinMatchingModes.Exclusive ) ) {
                    relationexists = ((order == SkinMergeOrder.Any || relationship.Item1 == order)
                        && (compatibility == SkinCompatibility.Any || relationship.Item2 == compatibility)
                        && (misc == SkinMiscRelationships.Any || relationship.Item3 == misc));
                } else if( mode.HasFlag( SkinMatchingModes.Inclusive ) ) {
                    relationexists = ((order == SkinMergeOrder.Any || relationship.Item1 == order)
                        && (compatibility == SkinCompatibility.Any || relationship.Item2 == compatibility)
                        && (misc == SkinMiscRelationships.Any || relationship.Item3.HasFlag( misc )));
                } else if( mode.HasFlag( SkinMatchingModes.Any ) ) {
                    relationexists = ((order == SkinMergeOrder.Any || relationship.Item1 == order)
                        && (compatibility == SkinCompatibility.Any || relationship.Item2 == compatibility)
                        && (misc == SkinMiscRelationships.Any || (relationship.Item3 & misc) != 0));
                }

                if( relationexists )
                    return (true);
            }

            if( s != null ) {
                var isrel = false;
                foreach( var cat in SkinCategoryRelationships ) {
                    // A category relationship matches when the other skin shares any bit with the
                    // registered category key. When a specific compatibility is asked for, only
                    // entries with that exact compatibility count.
                    if( (s.Category & cat.Key) != 0 ) {
                        if( !compatibility.HasFlag( SkinCompatibility.Any ) )
                            if( cat.Value.Item1 != compatibility )
                                continue;
                        isrel = true;
                        break;
                    }
                }
                if( isrel )
                    return (true);
                // These branches look at the other skin's own dependency list but test each entry
                // against this skin's table. That lets a relationship reach through one
                // intermediate skin.
                if( mode.HasFlag( SkinMatchingModes.TraverseMergeRelationships ) ) {
                    foreach( var dependency in s.SkinRelationships.Keys ) {
                        if( HasMergeRelationship( dependency ) ) {
                            if( HasSkinRelationship( dependency,order,compatibility,misc,mode ) ) {
                                isrel = true;
                                break;
                            }
                        }
                    }
                } else if( mode.HasFlag( SkinMatchingModes.TraverseRelationships ) ) {
                    foreach( var dependency in s.SkinRelationships.Keys ) {
                        if( HasSkinRelationship( dependency,order,compatibility,misc,mode ) ) {
                            isrel = true;
                            break;
                        }
                    }
                }
                return (isrel);
            }
            return (false);
        }

        /// <summary>
        /// Inserts a new skin into the relationship list, thereby letting the Skin API know about 
        /// the relationship/requirement that this skin "Merge" will have on the other skin when this 
        /// skin is mereged (brought into the app wide dictionary), and/or the usage relationship that 
        /// this skin "Compatibility" will have on the other skin(s) while this skin is actively being used.
        /// </summary>
        /// <param name="skinType"></param>
        /// <param name="order"></param>
        /// <param name="compatibility"></param>
        /// <param name="misc"></param>
        /// <param name="clobber"></param>
        [SuppressMessage( "Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed" )]
        public void RegisterSkinRelationship( Type skinType,SkinMergeOrder order = SkinMergeOrder.Descendent,
            SkinCompatibility compatibility = SkinCompatibility.Required,
            SkinMiscRelationships misc = SkinMiscRelationships.Any,
            bool clobber = true )
        {
            // Only Skin-derived types can be keys, so FindSkinInstance lookups on these keys
            // always ask for skins.
            if( !typeof( Skin ).IsAssignableFrom( skinType ) )
                throw new ArgumentException( "Type must derive from Skin","skinType" );
            if( !_skinRelationships.ContainsKey( skinType ) ) {
                _skinRelationships.Add( skinType,Tuple.Create<SkinMergeOrder,
                    SkinCompatibility,SkinMiscRelationships>( order,compatibility,misc ) );
            } else if( clobber ) {
                // With clobber, the entry is replaced whole. Without it, order and compatibility
                // are kept and only the misc flags are OR-ed in.
                ModifySkinRelationship( skinType,order,compatibility,misc,SkinMatchingModes.Exclusive );
            } else {
                ModifySkinRelationship( skinType,_skinRelationships[skinType].Item1,
                    _skinRelationships[skinType].Item2,misc,SkinMatchingModes.Inclusive );
            }

            if( !_skinRelationships.ContainsKey( skinType ) )
                throw new ArgumentException( "Could not register new Skin \"Dependency\" and relationship for this skin",Name );
        }

        /// <summary>
        /// Modifies an existing skin relationship. If this relationship is not locally accounted for, one is instantiated.
        /// </summary>
        /// <param name="skinType"></param>
        /// <param name="order"></param>
        /// <param name="compatibility"></param>
        /// <param name="misc"></param>
        /// <param name="mode"></param>
        [SuppressMessage( "Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed" )]
        public void ModifySkinRelationship( Type skinType,SkinMergeOrder order,
            SkinCompatibility compatibility,
            SkinMiscRelationships misc = SkinMiscRelationships.Any,
            SkinMatchingModes mode = SkinMatchingModes.Inclusive
        )
        {
            if( !typeof( Skin ).IsAssignableFrom( skinType ) )
                throw new ArgumentException( "Type must derive from Skin","skinType" );
            if( !_skinRelationships.ContainsKey( skinType ) ) {
                // An unknown type is added through RegisterSkinRelationship. Since the key is
                // absent, it takes the Add branch and does not loop back here.
                RegisterSkinRelationship( skinType,order,compatibility,misc,true );
                return;
            }
            if( mode.HasFlag( SkinMatchingModes.Exclusive ) ) {
                _skinRelationships[skinType] = Tuple.Create<SkinMergeOrder,SkinCompatibility,SkinMiscRelationships>( order,compatibility,misc );
            } else if( mode.HasFlag( SkinMatchingModes.Inclusive ) || mode.HasFlag( SkinMatchingModes.Any ) ) {
                // Inclusive and Any keep the misc bits already there and add the new ones. Order
                // and compatibility are still overwritten.
                _skinRelationships[skinType] = Tuple.Create<SkinMergeOrder,SkinCompatibility,SkinMiscRelationships>( order,compatibility,
                    _skinRelationships[skinType].Item3 | misc );
            }
        }

        /// <summary>
        /// Deletes an existing skin relationship
        /// </summary>
        /// <param name="skinType"></param>
        public void UnregisterSkinRelationship( Type skinType )
        {
            UnregisterSkinRelationship( skinType,SkinMergeOrder.Any,SkinCompatibility.Any );
        }

        /// <summary>
        /// Deletes skin relationships that match the specified filters
        /// </summary>
        /// <param name="order"></param>
        /// <param name="compatibility"></param>
        public void UnregisterSkinRelationships( SkinMergeOrder order,SkinCompatibility compatibility )
        {
            // ToList takes a snapshot, so entries can be removed while looping without breaking
            // the enumeration.
            foreach( var relationship in _skinRelationships.ToList() ) {
                UnregisterSkinRelationship( relationship.Key,order,compatibility );
            }
        }

        /// <summary>
        /// Deletes a specific skin relationship that match the specified filters
        /// </summary>
        /// <param name="skinType"></param>
        /// <param name="order"></param>
        /// <param name="compatibility"></param>
        public void UnregisterSkinRelationship( Type skinType,SkinMergeOrder order,SkinCompatibility compatibility )
        {
            if( !typeof( Skin ).IsAssignableFrom( skinType ) )
                throw new ArgumentException( "Type must derive from Skin","skinType" );
            if( !_skinRelationships.ContainsKey( skinType ) )
                return;
            // Any on both filters removes the entry outright. Any on one filter matches every
            // value of that filter, so only the other filter decides.
            if( order == SkinMergeOrder.Any && compatibility == SkinCompatibility.Any ) {
                // remove the whole thing
                _skinRelationships.Remove( skinType );
                return;
            }
            Tuple<SkinMergeOrder,SkinCompatibility,SkinMiscRelationships> relationship = _skinRelationships[skinType];
            // check relationship character matches
            if( order == SkinMergeOrder.Any || relationship.Item1 == order ) {
                // and the bond character
                if( compatibility == SkinCompatibility.Any || relationship.Item2 == compatibility ) {
                    _skinRelationships.Remove( skinType );
                }
            }
        }

        /// <summary>
        /// Deletes a specific skin relationship that match the specified filters
        /// </summary>
        /// <param name="order"></param>
        public void UnregisterSkinRelationships( SkinMergeOrder order )
        {
            foreach( var relationship in _skinRelationships.ToList() ) {
                UnregisterSkinRelationship( relationship.Key,order );
            }
        }

        /// <summary>
        /// Deletes a specific skin relationship that match the specified filters
        /// </summary>
        /// <param name="skinType"></param>
        /// <param name="order"></param>
        public void UnregisterSkinRelationship( Type skinType,SkinMergeOrder order )
        {
            if( !_skinRelationships.ContainsKey( skinType ) )
                return;
            // The entry goes when its stored order is the filter or the filter is Any.
            if( _skinRelationships[skinType].Item1 == order || order == SkinMergeOrder.Any ) {
                // remove the whole thing
                _skinRelationships.Remove( skinType );
                if( _skinRelationships.ContainsKey( skinType ) )
                    throw new ArgumentException( "Could not remove existing Skin \"Dependency\" relationship for this skin",Name );
            }
        }

        /// <summary>
        /// Deletes a specific skin relationship that match the specified filters
        /// </summary>
        /// <param name="compatibility"></param>
        public void UnregisterSkinRelationships( SkinCompatibility compatibility )
        {
            foreach( var relationship in _skinRelationships.ToList() ) {
                UnregisterSkinRelationship( relationship.Key,compatibility );
            }
        }

        /// <summary>
        /// Deletes a specific skin relationship that match the specified filters
        /// </summary>
        /// <param name="skinType"></param>
        /// <param name="compatibility"></param>
        public void UnregisterSkinRelationship( Type skinType,SkinCompatibility compatibility )
        {
            if( !_skinRelationships.ContainsKey( skinType ) )
                return;
            if( _skinRelationships[skinType].Item2 == compatibility
                || compatibility == SkinCompatibility.Any ) {
                // remove the whole thing
                _skinRelationships.Remove( skinType );
                if( _skinRelationships.ContainsKey( skinType ) )
                    throw new ArgumentException( "Could not remove existing Skin \"Dependency\" relationship for this skin",Name );
            }
        }

        /// <summary>
        /// Deletes a specific skin relationship that match the specified filters
        /// </summary>
        /// <param name="misc"></param>
        public void UnregisterSkinRelationships( SkinMiscRelationships misc )
        {
            foreach( var relationship in _skinRelationships.ToList() ) {
                UnregisterSkinRelationship( relationship.Key,misc );
            }
        }

        /// <summary>
        /// Deletes a specific skin relationship that match the specified filters
        /// </summary>
        /// <param name="skinType"></param>
        /// <param name="misc"></param>
        public void UnregisterSkinRelationship( Type skinType,SkinMiscRelationships misc )
        {
            if( !_skinRelationships.ContainsKey( skinType ) )
                return;
            // An Any filter, or a misc filter of 0, removes every entry it is tested on.
            if( _skinRelationships[skinType].Item3.HasFlag( misc ) || misc.HasFlag( SkinMiscRelationships.Any ) ) {
                // remove the whole thing
                _skinRelationships.Remove( skinType );
                if( _skinRelationships.ContainsKey( skinType ) )
                    throw new ArgumentException( "Could not remove existing Skin \"Dependency\" relationship for this skin",Name );
            }
        }

        /// <summary>
        /// Inserts a new skin category into the master category relationship list, thereby letting
        /// the Skin API know about the relationship/requirement that this skin 
        /// will have on the skin(s) in the way that they are categorized.
        /// </summary>
        /// <param name="category"></param>
        /// <param name="compatibility"></param>
        /// <param name="permutation"></param>
        /// <param name="clobber"></param>
        [SuppressMessage( "Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed" )]
        public void RegisterSkinCategoryRelationship( SkinCategories category,
            SkinCompatibility compatibility,
            SkinCategoryPermutations permutation = SkinCategoryPermutations.Any,
            bool clobber = true
        )
        {
            // Categories are keyed by their exact flag value, so Color|Custom and Color are
            // separate rules.
            if( !_skinCategoryRelationships.ContainsKey( category ) ) {
                _skinCategoryRelationships.Add( category,Tuple.Create<SkinCompatibility,
                    SkinCategoryPermutations>( compatibility,permutation ) );
            } else if( clobber ) {
                _skinCategoryRelationships[category] = Tuple.Create<SkinCompatibility,
                    SkinCategoryPermutations>( compatibility,permutation );
            } else
                return;

            if( !_skinCategoryRelationships.ContainsKey( category ) )
                throw new ArgumentException( "Could not register new Skin Category \"Dependency\" and relationship for this skin",Name );
        }

        /// <summary>
        /// Attempts to merge the current skin into the CCL user UI wide set of 
        /// available themes to be used in property sheets and property controls. 
        /// Merging requires that all the skins in the "Compatibility" : "Required"
        /// category that been loaded into the app wide dictionary up to this point and time
        /// are "compatible" with this skin. This means that special rules or indicators can
        /// be set up on the skin (using the RegisterGlobalSkinMerge() call) to signal no-go conditions.
        /// Additionally, if this skin has "Merge" : "Required" dependencies as specified,
        /// they will be merged into the apps wide dictionary, after this skin has been and so on.
        /// If something along the dependency chain fails, the whole operation is "rolled-back" 
        /// (e.g. unmerged) so that nothing changes in the app wide set of skins. Once this skin
        /// is succesfully merged in, it may NOT be re-merged because of the scoping requirements
        /// of WPF. I.e. the internal resources are keyed to a destination resource dictionary - once
        /// in - always in - which causes a subsequent resource request exception to be thrown if tried.
        /// </summary>
        /// <returns></returns>
        public virtual SkinMergeStatus Merge()
        {
            var c = new CancelEventArgs();
            // A handler can cancel the merge before any compatibility checks or changes to the
            // dictionary.
            OnMerging( c );
            if( c.Cancel )
                return (SkinMergeStatus.Canceled);
            // Merging is denied when any currently Active skin is flagged Incompatible in either
            // direction, including through merge dependencies.
            foreach( var activeSkin in SkinManager.Instance.FindSkinInstances( SkinCategories.Active,SkinMatchingModes.Inclusive ) ) {
                if( !IsCompatible( activeSkin,SkinCompatibility.Incompatible,
                    SkinMatchingModes.Inclusive | SkinMatchingModes.TraverseMergeRelationships
                    | SkinMatchingModes.TwoWay ) ) {
                    return (SkinMergeStatus.Denied);
                }
            }
            var success = SkinMergeStatus.Success;

            // Post-increment: only the first Merge call (count 0 to 1) performs the dictionary
            // work; later calls just bump the count and raise MergedEvent, so Merge and Unmerge
            // calls must stay balanced for the skin to leave the dictionary.
            if( _mergecount++ == 0 ) {
                // Dependencies this call merges are recorded, so a failed merge rolls back only
                // those and leaves skins that were merged independently in place.
                _mergedDependencies = new HashSet<Type>();
                // Walks the SkinMergeOrder values in their declared order, so the enum's order
                // decides whether dependencies merge before or after this skin. Reordering the
                // enum members changes the merge sequence.
                var options = Enum.GetValues( typeof( SkinMergeOrder ) );
                foreach( var option in options ) {
                    switch( (SkinMergeOrder)option ) {
                    case SkinMergeOrder.Denied:
                    case SkinMergeOrder.Any:
                        break;
                    case SkinMergeOrder.Me:
                        // InitializeComponent runs before the skin is added, so its resources are
                        // loaded when it enters the application dictionary.
                        Initialize();
                        // The CustomChrome check runs each time Merge adds this skin. If it fails
                        // and the user does not proceed, the skin is not added and the merge fails.
                        if( !VerifyLoadedSkin() ) {
                            success = SkinMergeStatus.Fail;
                            break;
                        }
                        // Guarded so the same dictionary instance is never added twice to
                        // MergedDictionaries.
                        if( !Application.Current.Resources.MergedDictionaries.Contains( this ) ) {
                            Application.Current.Resources.MergedDictionaries.Add( this );
                        }
                        // Skin is marked Active only if the add really took effect. Otherwise
                        // anything already merged is pulled back out and the merge fails.
                        if( Application.Current.Resources.MergedDictionaries.Contains( this ) ) {
                            ModifyDynamicSkinCategories( SkinCategories.Active );
                        } else {
                            ForceRemoveFromApplicationDictionary();
                            success = SkinMergeStatus.Fail;
                        }
                        break;
                    default:
                        if( MergeSkinDependencies( (SkinMergeOrder)option ) != SkinMergeStatus.Success )
                            success = SkinMergeStatus.Fail;
                        break;
                    }
                }
                if( success == SkinMergeStatus.Fail ) {
                    // Unmerge decrements the count set to 1 above, so it reaches zero and forces
                    // removal of this skin and of the dependencies this call merged.
                    this.Unmerge(); // Decrements mergecount to zero
                    _mergedDependencies = null;
                    return (SkinMergeStatus.Fail);
                }
                _mergedDependencies = null;
            }
            OnMerged( EventArgs.Empty );
            return (SkinMergeStatus.Success);
        }

        /// <summary>
        /// Attempts to unmerge the current skins and its children skins from the CCL user UI app wide set of 
        /// available themes to be used in property sheets and property controls. 
        /// Unmerging requries that the reverse order of merge for the skin is reflected in 
        /// the source code calling the API. I.e. the last skin to be merged in must be the first one
        /// to be unmerged out and so on. If this unordered condition occurs (supposing that the proper dependency
        /// skin relationships with all the modification methods are set up correctly, the CCL skin runtime, will
        /// simply remove the group of skins that represents this skin, and its dependencies from the 
        /// app wide dictionary, which may cause the app wide dictionary to not be in its original "all green"
        /// condition. The skin must be merged into and out of the app wide dictionary synchronously times for 
        /// its merg count to be zero.
        /// </summary>
        /// <returns>Returns SkinMergeStatus.Success if skin unmerged from the app wide resource dictionary, SkinMergeStatus.Fail, otherwise</returns>
        public virtual SkinMergeStatus Unmerge()
        {
            var c = new CancelEventArgs();
            // A canceled Unmerge leaves the merge count and the dictionary unchanged.
            OnUnmerging( c );
            if( c.Cancel )
                return (SkinMergeStatus.Canceled);
            // Pre-decrement: removal happens only when this call takes the count to zero or below.
            // Extra Unmerge calls still attempt removal and still report Success, even when the
            // forced removal failed and only a trace line is written.
            if( --_mergecount <= 0 ) {
                // we have a single skin in here so we are fine to proceed with the mergecount
                if( ForceRemoveFromApplicationDictionary() != SkinMergeStatus.Success ) {
                    Trace.WriteLine( "An attempt to unmerge a skin and all of its dependencies from the app wide resource dictionary failed" );
                }
            }
            OnUnmerged( EventArgs.Empty );
            return (SkinMergeStatus.Success);
        }

        /// <summary>
        /// Ignores, mergecount, and limitations dealing with "negative skin conditions"
        /// and removes the skin and all its dependencies even it is would cause
        /// a resource reference exception due to missing resources in the app wide dictionary
        /// </summary>
        /// <returns></returns>
        public SkinMergeStatus ForceRemoveFromApplicationDictionary()
        {
            // Because we are forcing this thing, we don't need Mergecount anymore
            // we don't really care about the negation stuff either. Forced removed means
            // just that: forced removed
            this._mergecount = 0;
            var success = SkinMergeStatus.Success;
            var options = Enum.GetValues( typeof( SkinMergeOrder ) );
            // Removal walks the merge orders backwards, so dependencies and this skin leave the
            // dictionary in the reverse of the order Merge added them.
            Array.Reverse( options );
            foreach( var option in options ) {
                switch( (SkinMergeOrder)option ) {
                case SkinMergeOrder.Denied:
                case SkinMergeOrder.Any:
                    break;
                case SkinMergeOrder.Me:
                    if( Application.Current.Resources.MergedDictionaries.Contains( this ) ) {
                        Application.Current.Resources.MergedDictionaries.Remove( this );
                    }
                    if( Application.Current.Resources.MergedDictionaries.Contains( this ) ) {
                        // The dictionary still holds this skin, so the count is restored to 1 and
                        // the skin stays Active; a later Unmerge can then try the removal again.
                        _mergecount = 1; // So we can through, and the unmergin continues
                        ModifyDynamicSkinCategories( SkinCategories.Active );
                        success = SkinMergeStatus.Fail;
                    } else {
                        ModifyDynamicSkinCategories( SkinCategories.Inactive );
                    }
                    break;
                default:
                    if( UnmergeSkinDependencies( (SkinMergeOrder)option )
                        != SkinMergeStatus.Success ) {
                        success = SkinMergeStatus.Fail;
                    }
                    break;
                }
            }
            return (success);
        }

        /// <summary>
        /// Iterate dependency table and  merge them all in if they aren't failed to be,
        /// but quit if one fails
        /// </summary>
        /// <param name="order"></param>
        /// <returns>Returns SkinMergeStatus.Success only if all dependencies merged successfully, SkinMergeStatus.Fail otherwise</returns>
        private SkinMergeStatus MergeSkinDependencies( SkinMergeOrder order )
        {
            foreach( var relationship in _skinRelationships ) {
                if( relationship.Value.Item1 != order )
                    continue;
                var skin = SkinManager.Instance.FindSkinInstance( relationship.Key );
                if( skin != null ) {
                    // Merging stops at the first dependency that fails or is not found. Merge then
                    // rolls back through Unmerge.
                    if( skin.Merge() != SkinMergeStatus.Success )
                        return (SkinMergeStatus.Fail);
                    _mergedDependencies.Add( relationship.Key );
                } else
                    return (SkinMergeStatus.Fail);
            }
            return (SkinMergeStatus.Success);
        }

        /// <summary>
        /// Iterate dependency table (in reverse order) and  unmerge them all in
        /// </summary>
        /// <param name="order"></param>
        /// <returns>Same as the Unmerge() call</returns>
        private SkinMergeStatus UnmergeSkinDependencies( SkinMergeOrder order )
        {
            SkinMergeStatus success = SkinMergeStatus.Success;
            // Dependencies are unmerged in reverse of their registration order, which mirrors
            // MergeSkinDependencies. Unlike merging, a failure here does not stop the loop, so
            // every dependency still gets its Unmerge call. While Merge runs, only the
            // dependencies it has merged so far are unmerged, each once.
            foreach( var relationship in _skinRelationships.Reverse() ) {
                if( relationship.Value.Item1 != order
                    || (_mergedDependencies != null && !_mergedDependencies.Remove( relationship.Key )) )
                    continue;
                var skin = SkinManager.Instance.FindSkinInstance( relationship.Key );
                if( skin != null ) {
                    if( skin.Unmerge() != SkinMergeStatus.Success )
                        success = SkinMergeStatus.Fail;
                } else {
                    success = SkinMergeStatus.Fail;
                }
            }
            return (success);
        }

        /// <summary>
        /// Determines if a skin has a merge relationship with this skin
        /// </summary>
        /// <param name="skin"></param>
        /// <returns></returns>
        public bool HasMergeRelationship( Type skin )
        {
            if( skin == null )
                return (false);
            // A relationship flagged Incompatible or Denied is never followed as a merge
            // relationship, even though it is registered.
            if( HasSkinRelationship( skin,SkinCompatibility.Incompatible ) )
                return (false);
            else if( HasSkinRelationship( skin,SkinMergeOrder.Denied ) )
                return (false);
            if( !HasSkinRelationship( skin ) )
                return (false);

            return (true);
        }

        /// <summary>
        /// Checks if a skin as a compatibility relationship with this skin.
        /// </summary>
        /// <param name="skin"></param>
        /// <param name="compatibility"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        [SuppressMessage( "Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed" )]
        public bool IsCompatible( Skin skin, 
            SkinCompatibility compatibility = SkinCompatibility.Incompatible,
            SkinMatchingModes mode = SkinMatchingModes.Inclusive | 
            SkinMatchingModes.TraverseMergeRelationships | SkinMatchingModes.TwoWay )
        {
            if( skin == null )
                return (false);
            if( this.HasSkinRelationship( skin.GetType(),SkinMergeOrder.Any,
                compatibility,SkinMiscRelationships.Any,
                mode ) ) {
                // If a relationship matched and the requested compatibility is below Compatible,
                // such as Incompatible, the skins are treated as incompatible. Otherwise they are
                // compatible.
                if( compatibility < SkinCompatibility.Compatible )
                    return (false);
                return (true);
            }
            if( mode.HasFlag( SkinMatchingModes.TwoWay )
                && skin.HasSkinRelationship( this.GetType(),
                SkinMergeOrder.Any,
                compatibility,SkinMiscRelationships.Any,
                mode ) ) {
                if( compatibility < SkinCompatibility.Compatible )
                    return (false);
                return (true);
            }

            // not enforced by any skin condition, default = find, otherwise error
            return (true);
        }
        /// <summary>
        /// Event that provides a clients with an opportunity to take action before this
        /// skin is merged into the applications app wide set of skins
        /// </summary>
        public event EventHandler<CancelEventArgs> MergingEvent;

        /// <summary>
        /// Raises the MergingEvent event
        /// </summary>
        /// <param name="e">Instance of CancelEventArgs to pass to the client</param>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected virtual void OnMerging( CancelEventArgs e )
        {
            // The delegate is copied to a local so that a handler unsubscribing on another thread
            // cannot null it between the check and the call.
            var handler = MergingEvent;
            if( handler != null ) {
                handler( this,e );
            }
        }

        /// <summary>
        /// Event that provides a clients with notification that skin has been merged 
        /// into the applications app wide set of skins and can now be used.
        /// </summary>
        public event EventHandler<EventArgs> MergedEvent;

        /// <summary>
        /// Raises the MergedEvent event
        /// </summary>
        /// <param name="e">Instance of EventArgs to pass to the client</param>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected virtual void OnMerged( EventArgs e )
        {
            var handler = MergedEvent;
            if( handler != null ) {
                handler( this,e );
            }
        }

        /// <summary>
        /// Event that provides a clients with an opportunity to take action before this
        /// skin is unmerged (wholesale) from the app wide dictionary. This skin has
        /// no provisions to remove this skin because of scoping limitations in 
        /// the way the WPF resource engine works.
        /// </summary>
        public event EventHandler<CancelEventArgs> UnmergingEvent;

        /// <summary>
        /// Raises the UnmergingEvent event
        /// </summary>
        /// <param name="e">Instance of CancelEventArgs to pass to the client</param>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected virtual void OnUnmerging( CancelEventArgs e )
        {
            var handler = UnmergingEvent;
            if( handler != null ) {
                handler( this,e );
            }
        }

        /// <summary>
        /// Event that provides a clients with notification that skin has been 
        /// successfully unmerged from the app wide dictionary.
        /// </summary>
        public event EventHandler<EventArgs> UnmergedEvent;

        /// <summary>
        /// Raises the UnmergedEvent event
        /// </summary>
        /// <param name="e">Instance of EventArgs to pass to the client</param>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected virtual void OnUnmerged( EventArgs e )
        {
            var handler = UnmergedEvent;
            if( handler != null ) {
                handler( this,e );
            }
        }
    }
}
