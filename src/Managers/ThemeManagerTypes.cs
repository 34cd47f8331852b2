namespace Agilent.Ccl.Wsl.UI.Managers
{
    using System;

    /// <summary>
    /// OS Platform values.
    /// </summary>
    public enum Platform
    {
        /// <summary>
        /// Unknown is a default to use when we can't determine what type is in use.
        /// </summary>
        Unknown,

        /// <summary>
        /// Windows XP.
        /// </summary>
        XP,

        /// <summary>
        /// Windows Vista.
        /// </summary>
        Vista,

        /// <summary>
        /// Windows 7.
        /// </summary>
        Windows7,

        /// <summary>
        /// Windows 8.
        /// </summary>
        Windows8,
    }
    
    /// <summary>
    /// Defines wether a given skin compatible with a particular merge candidate.
    /// </summary>
    public enum SkinCompatibility
    {
        /// <summary>
        /// Not compatible - both are fundamentally incompatible.
        /// </summary>
        Incompatible,

        /// <summary>
        /// This isn't recommended - use only if you know what you are doing.
        /// </summary>
        NotRecommended,

        /// <summary>
        /// This carries no compatibility information one way or the other.
        /// </summary>
        Ambivalent,

        // From this point on, the values indicate a positive direction.

        /// <summary>
        /// Both can be used together.
        /// </summary>
        Compatible,

        /// <summary>
        /// This is compatible with itself.
        /// </summary>
        Me,

        /// <summary>
        /// This isn't required, but is a good option if its compatible within the current merge.
        /// </summary>
        Optional,

        /// <summary>
        /// This is a good match for a specific merge task.
        /// </summary>
        Recommended,

        /// <summary>
        /// This is required for the merge to function properly.
        /// </summary>
        Required,

        /// <summary>
        /// This is compatible with any category of the other.  
        /// This (self) category doesn't naturally merge with the other.
        /// </summary>
        Any,        
    }

    /// <summary>
    /// How skins within the same category match.
    /// </summary>
    [Flags]
    public enum SkinCategoryPermutations
    {
        /// <summary>
        /// This defines the special and extremely unlikely case where only a single skin in the 
        /// category makes sense.  Useful only in cases where a criterion can only have one skin active
        /// at a time.
        /// There are no qualifiers.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// There must be exactly one (and only one) skin of the given category in the pipeline.
        /// No qualifiers.
        /// There may be multiple criterion of this category--but each skin is still only 
        /// allowed to exist once in the pipeline.
        /// </summary>
        OneOfN = 0x01,

        /// <summary>
        /// There can be zero or one (but not more than one) skin of the given category in the active pipeline
        /// at any given time for a given criterion.
        /// There may be multiple criterion of this category--but each is still only 
        /// allowed to exist once in the pipeline.
        /// </summary>
        ZeroOrOne = 0x02,

        /// <summary>
        /// The notion of being able to stack multiple items of the same category is a lottery between:
        /// Exclusivity and Inclusivity must both be negative/not stack-able because the category will
        /// be a bit much otherwise.
        /// </summary>
        ZeroOrOneOfN = 0x04,

        /// <summary>
        /// An extremely unlikely exception, except in the case of fonts.  Since fonts are the only category
        /// that can reasonably be stacked in large numbers as "no hurt", no harm in doing so, the exclusivity
        /// and inclusivity spectre does not apply to the processing of this category.
        /// 
        /// Otherwise, this is like N0, except Exclusivity and Inclusivity are ignored for this category.
        /// There may be multiple instances of skins within this category (font skins).
        /// There may be multiple criterion of this category.
        /// 
        /// By setting this value, any discrete entry of the category automatically has a compatibility
        /// value of:
        /// TheirCategory &lt; MyCategory  SkinCompatibility.Required
        /// TheirCategory &gt; MyCategory  SkinCompatibility.Required
        /// So this function is somewhat contradictory to how you should generally perceive 
        /// how to define compatibility.
        /// 
        /// The direct consequence of this is that without exception, a Font merge would qualify, so we 
        /// are not in a situation that one way or another has to prevent you from choosing.
        /// </summary>
        Any = 0x08,
    }

    /// <summary>
    /// Skin Category/Qualifier/Flags.
    /// Defines high level behavioral information about a skin.
    /// 
    /// Each Skin that describes itself is Supported's the base unit, and compatibility is configured 
    /// at the group level. Supported/Unsupported toggles are exclusive.
    /// 
    /// Please Note:
    /// When adding new values please remember the assumption in 
    /// UITestUtility.UiTesting.TestSkinHarness.SkinCategories that the bits toggled
    /// are all contiguous from the first one set to the top.
    /// </summary>
    [Flags]
    public enum SkinCategories
    {
        /// <summary>
        /// Null category.
        /// </summary>
        None = 0x00000000,

        /// <summary>
        /// Category - (a skin category).  
        /// This skin is environmentally sound for the current context/framework--
        /// and may be a possible candidate for merging with other skins comprising the active 
        /// collection of skins (collected for final merge).  If this isn't set then this skin's
        /// version of dependencies are internally incompatible with the current build environment.
        /// Other code resources are compatable, and the lack of this flag must be accounted for instead
        /// by code that can can cross reference this with explicit compability information--which might 
        /// or might not exist.
        /// Exclusive with Unsupported.
        /// 
        /// Qualifier - (a skin categorization qualifier).  
        /// Effectively, this introduces a pool of skins that cannot stack, and which the engine can further
        /// deduce will have no usefulness in the final output.
        /// Inclusive with Active, Supported.
        /// </summary>
        Supported = 0x00000001,

        /// <summary>
        /// Category - (a skin category).  
        /// This skin is is not widely compatible.  It is unsupported.  
        /// This is one of the categories that can be used to qualify a skin when it has been
        /// added to the skin engine as a candidate for the final environment.
        /// A skin's version of dependancies are internally incompatible with the current build environment.
        /// Exclusive with Supported.
        /// 
        /// Qualifier - (a skin categorization qualifier).  
        /// Inclusive with Inactive.
        /// 
        /// </summary>
        Unsupported = 0x00000002,

        /// <summary>
        /// A skin type that is capable only of defining base license data.
        /// This skin isn't compatible with any other skin.
        /// (Note: We could also create a negative compatibility that might be the same
        /// effect, but negative integrations are differentiated from non-merges.  And this
        /// model provides better security by prohibiting integration rather than relying on
        /// compatibility, which could also be set.)
        /// Exclusive.
        /// This skin can only exist once intreetly to the pipeline, EVEN across all
        /// possilbe criterion of the skin.
        /// </summary>
        Foundational = 0x00000004,

        /// <summary>
        /// A skin type that combines with foundational skins
        /// and is capable of defining artifacts.  
        /// Note: a fragment skin combined with a foundational skin 
        /// will imply any combination of colors, fonts, chrome.
        /// 
        /// Exclusive.IE this can only exist once.
        /// </summary>
        Fragment = 0x00000008,

        /// <summary>
        /// The system skin.  Microsoft aupplied artifacts and chrome.  
        /// Refrence resources.
        /// Exclusive.  This category represents a very narrow category--one
        /// which will exist only once, and is the base license.  The Exclusivity
        /// means therefore no other Foundational or Fragment skins can exist in this
        /// context.
        /// </summary>
        System = 0x00000010,

        /// <summary>
        /// Exclusive.
        /// User customizable collection of skins.
        /// </summary>
        Custom = 0x00000020,

        /// <summary>
        /// Inclusive.
        /// Flag.  Indicates that this skin has an activity field to define color policy.
        /// Color skins will stack alongside other broad chrome abstractions.
        /// Two color skins cannot stack (are exclusive).  This
        /// encompasses primarliy non-in-control custom coloration.  And any accoutrement
        /// for that aspect of chrome (such as support for 
        /// user defined colors over riding standard color engine or
        /// effects associated with high contrast mode).
        /// </summary>
        Color = 0x00000040,

        /// <summary>
        /// Broad chrome abstraction, which will not likely stack and still maintain a semblance
        /// of cohesiveness in look to the overall application.
        /// Exclusive.
        /// </summary>
        CustomChrome = 0x00000080,

        /// <summary>
        /// A category that will never be part of the retail set, or PROD build.
        /// Any skins configured as such (to ship as external SKINS) will be ignored.
        /// Inclusive.
        /// </summary>
        Test = 0x00000100,

        /// <summary>
        /// Queued and executed after all other query and merge operations are conducted.
        /// Exclusive.  IE This can only exist once.
        /// </summary>
        Sample = 0x00000200,

        /// <summary>
        /// Inclusive.  
        /// This skin is user selectible.
        /// </summary>
        UserSelectable = 0x00000400,

        /// <summary>
        /// Qualifier.  
        /// Inclusive with Inactive and Unsupported.
        /// </summary>
        Hidden = 0x00000800,

        /// <summary>
        /// This category is to be used indirectly as a new way to failsafe the retrieval of
        /// skins in the engine.  Assigning this value is discouraged by application or library
        /// code, and must only be used to configure scentinal black box resource retrieval in the
        /// engine for skin category wildcards.
        /// Qualifier.
        /// Exclusive.
        /// Inclusive (with All).
        /// By setting this value, you create a key meaning 
        /// the "Inclusion/Exclusion" criteria used by other keys is a wildcard, and skins marked 
        /// Any cannot have a corresponding category criteria if this flag is set.
        /// </summary>
        Any = 0x00001000,

        /// <summary>
        /// A Qualifier (no value) indicates that this skin is the designated active skin for its 
        /// category group as configured in the chrome system.
        /// It is divergent from Supported or Unsupported, which accompany this in unison
        /// defining the binary state of the existance of a skin in the collection in general.
        /// 
        /// Inclusive with Supported, and Active.
        /// </summary>
        Active = 0x00002000,

        /// <summary>
        /// A Qualifier (no value) indicates that this skin is not the designated active skin for its 
        /// category group as configured in the chrome system.
        /// It is divergent from Supported or Unsupported, which accompany this in unison
        /// defining the binary state of the existance of a skin in the collection in general.
        /// 
        /// Inclusive with Unsupported and Inactive.
        /// </summary>
        Inactive = 0x00004000,
    }

    /// <summary>
    /// How skins within the same category match.
    /// </summary>
    [Flags]
    public enum SkinMatchingModes
    {
        /// <summary>
        /// No matching behavior is requested.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// This negative aspect only reported when a merge of a candidate pair would result in the pair being
        /// excluded from the final pool of skins along with all its relationships.
        /// 
        /// (This is like a scorched earth approach to merging.  If a pair candidate fails, so do all their
        /// parent-child, things, which in an inverse way, because the child wants the exclusivity disposition
        /// set on the child also, somewhat tears from the fabric of what the parent is providing.)
        /// 
        /// Examples: 
        /// - The Agilent base font (300px variant) won't compose 
        /// with the Microsoft base fonts:  Arial, Courier, and Times New Roman, since these zero out the parent's.
        /// - Microsoft color skins are incompatible with the Agilent base font (300px variant).
        /// - Two color merge candidates are incompatible.  (They explicitly won't even bother to check relationsips).
        /// </summary>
        Exclusive = 0x01,

        /// <summary>
        /// Inclusive works in conjunction with Exclusive.  Inclusive would be set only if on the first
        /// processing step its set, and no exclusions are found.  If an exclusion is found, which is possible, 
        /// then the inverse of inclusive is returned upon the second processing step.
        /// </summary>
        Inclusive = 0x02,

        /// <summary>
        /// Not is an inverting bit that just sets the polarity the match takes.  It simply does the opposite.
        /// 
        /// Not is exclusively configured in the XML markup--maintained in the SKINS dll.
        /// </summary>
        Not = 0x04,

        /// <summary>
        /// Traverserelationships is a bit that indicates if in the course of matching a pairing
        /// we should follow the chain.  If this bit isn't set, the matching only matches firstorder properties,
        /// otherwise its a total answer.
        /// </summary>
        TraverseRelationships = 0x08,

        /// <summary>
        /// This says to traverse the inmediate pair--based on means it has.
        /// 
        /// This is similar to indirectly checking (or the full circut, because the parent-child must match
        /// also.)
        /// 
        /// If exclusivity is set, we don't TraverseMergeRelationships, period, because exclusivity is 
        /// one combo of error.
        /// 
        /// TraverseMergeQualifiers can bring the parents compository data into the mix also, but the parents compository data
        /// is only validated (or rejected) by its parents priors relationship and its own parents compositority.  Consider
        /// Agilent's Base font, which lives between Microsoft's font and Alva's color mix. Microsoft's Arial Font defines 
        /// the same control site for fonts, and that one resource will propogate as the quality of zeroing out the parent.
        /// 
        /// This also doesn't need to be set if compatibility is set.
        /// </summary>
        TraverseMergeRelationships = 0x10,

        /// <summary>
        /// TwoWay asks for the match to be checked in both directions of the pair.
        /// </summary>
        TwoWay = 0x20,

        /// <summary>
        /// Any is a flag which means the engine will force each key in a pairing to
        /// be wild carded, and the pair to be rescored per the complete table of information
        /// 
        /// This is the wildcard outside of the pair, and has its particular place in the actual pipeline.
        /// 
        /// The skins dll doesn't have any exceptions to this model.  The engine just wire control 
        /// points to a foundational skin for rendering, and the rest are used only for their resource
        /// area's, not necessarily merged.
        ///
        /// Qualifier.
        /// Exclusive.
        /// Inclusive (with Any).
        /// 
        /// By setting this value, you create a key meaning 
        /// the "Inclusion/Exclusion" criteria used by other keys is a wildcard, and skins marked 
        /// Any cannot have a corresponding category criteria if this flag is set.
        /// </summary>
        Any = 0x40,
    }

    /// <summary>
    /// Enumerates the possible states of direct skin relationships.
    /// </summary>
    public enum SkinMergeOrder
    {
        /// <summary>
        /// No skins match, or are permitted to merge in the tested pair context.
        /// The can be exclusives for some things in another context
        /// (there are rare and contrived cases of this).
        /// </summary>
        Denied,

        /// <summary>
        /// The predominate skin is the derriviative (child).
        /// </summary>
        Descendent,

        /// <summary>
        /// The parent is the child--always, in this context.
        /// </summary>
        Child,

        /// <summary>
        /// No special hierarchy rules apply or they equally match.
        /// </summary>
        Me,

        /// <summary>
        /// This relationship is basically reversed.
        /// </summary>
        Parent,

        /// <summary>
        /// The predominate skin is the ancestor (progenitor).
        /// </summary>
        Ancestor,

        /// <summary>
        /// Query only.
        /// </summary>
        Any,
    }

    /// <summary>
    /// Describes merge outcomes, and LastMergeStatus.
    /// </summary>
    public enum SkinMergeStatus
    {
        /// <summary>
        /// A successful merge, or no merge was necessary).
        /// </summary>
        Success,

        /// <summary>
        /// The skins passed all criteria but could not formulate an answer.
        /// For example, no resource was found, or an error attemting to 
        /// merge occurred.
        /// Exception information is contained in LastError.
		/// Exceptions include: SkinHarnessException, SkinPolicyException, DependencyException
		/// There are outlying exceptions, some of which are needed with the skin framework
		/// but not thought directly connected, and these include: ArgumentException, 
		/// UnauthorizedAccessException and BadImageFormatException.
        /// </summary>
        Fail,

        /// <summary>
        /// The merge was denied for statistically or incompatibility reasons 
        /// (based on the implied criteria in the hypothetical pair) without 
        /// taking any explicit measurements, in which case this status is given.
		/// This is also the default value -- and this value is upheld if there is a bug in the merging software.
        /// </summary>
        Denied,

        /// <summary>
        /// Usage error mainly (e.g., insufficient treat level).
        /// </summary>
        Canceled,        
    }

    /// <summary>
    /// Miscellaneous relationships between skins.
    /// </summary>
    [Flags]
    public enum SkinMiscRelationships
    {
        /// <summary>
        /// No relationship.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// A color relationship.
        /// </summary>
        Color = 0x01,

        /// <summary>
        /// An ambient relationship.
        /// </summary>
        Ambient = 0x02,

        /// <summary>
        /// Any relationship.
        /// </summary>
        Any = 0x04,
    }
}
