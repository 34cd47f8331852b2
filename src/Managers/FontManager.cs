using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Agilent.Ccl.Wsl.UI.Managers
{
    /// <summary>
    /// Singleton that manages creation of fonts and notifies
    /// the UI of changes in the fonts.
    /// </summary>
    public sealed class FontManager : INotifyPropertyChanged
    {

        #region Constants
        // Default font sizes.
        private const double _defaultFontSize = 12.0;
        private const double _defaultMenuFontSize = 14.0;
        private const double _defaultCaptionFontSize = 15.0;

        // Resource keys for use with Application resources.
        public const string AcclBrandedElementFontFamilyKey = "AcclBrandedElementFontFamilyKey";
        public const string AcclMonospacedFontFamilyKey = "AcclMonospacedFontFamilyKey";
        public const string AcclCaptionFontFamilyKey = "AcclCaptionFontFamilyKey";
        public const string AcclCaptionFontSizeKey = "AcclCaptionFontSizeKey";
        public const string AcclCaptionFontWeightKey = "AcclCaptionFontWeightKey";
        public const string AcclCaptionFontStyleKey = "AcclCaptionFontStyleKey";
        public const string AcclSmallCaptionFontFamilyKey = "AcclSmallCaptionFontFamilyKey";
        public const string AcclSmallCaptionFontSizeKey = "AcclSmallCaptionFontSizeKey";
        public const string AcclSmallCaptionFontWeightKey = "AcclSmallCaptionFontWeightKey";
        public const string AcclSmallCaptionFontStyleKey = "AcclSmallCaptionFontStyleKey";
        public const string AcclMessageFontFamilyKey = "AcclMessageFontFamilyKey";
        public const string AcclMessageFontSizeKey = "AcclMessageFontSizeKey";
        public const string AcclMessageFontWeightKey = "AcclMessageFontWeightKey";
        public const string AcclMessageFontStyleKey = "AcclMessageFontStyleKey";
        public const string AcclMenuFontFamilyKey = "AcclMenuFontFamilyKey";
        public const string AcclMenuFontSizeKey = "AcclMenuFontSizeKey";
        public const string AcclMenuFontWeightKey = "AcclMenuFontWeightKey";
        public const string AcclMenuFontStyleKey = "AcclMenuFontStyleKey";
        public const string AcclStatusFontFamilyKey = "AcclStatusFontFamilyKey";
        public const string AcclStatusFontSizeKey = "AcclStatusFontSizeKey";
        public const string AcclStatusFontWeightKey = "AcclStatusFontWeightKey";
        public const string AcclStatusFontStyleKey = "AcclStatusFontStyleKey";
        #endregion Constants

        #region NonConstantFields
        // Founts approved for use in applications.
        private readonly List<string> _monospacedFontFamilyNames = LoadApprovedMonospacedFontFamilyNames();
        private readonly List<string> _proportionalFontFamilyNames = LoadApprovedProportionalFontFamilyNames();

        // The default font to use for monospaced text.
        private readonly FontFamily _defaultMonospacedFontFamily;

        // Default font family to use when a font family does not exist.
        private readonly FontFamily _defaultFontFamily;

        // Static branded font to use when necessary.
        private readonly FontFamily _brandedFontFamily = LoadBrandedFontFamily();

        // Use fonts used by the operating system.
        private bool _useSystemFonts;

        // Current font family for monospaced text.
        private FontFamily _monospacedFontFamily;
        private FontFamily _acclCaptionFontFamily;
        private double _acclCaptionFontSize;
        private FontStyle _acclCaptionFontStyle;
        private FontWeight _acclCaptionFontWeight;
        private FontFamily _acclSmallCaptionFontFamily;
        private double _acclSmallCaptionFontSize;
        private FontStyle _acclSmallCaptionFontStyle;
        private FontWeight _acclSmallCaptionFontWeight;
        private FontFamily _acclMenuFontFamily;
        private double _acclMenuFontSize;
        private FontStyle _acclMenuFontStyle;
        private FontWeight _acclMenuFontWeight;
        private FontFamily _acclMessageFontFamily;
        private double _acclMessageFontSize;
        private FontStyle _acclMessageFontStyle;
        private FontWeight _acclMessageFontWeight;
        private FontFamily _acclStatusFontFamily;
        private double _acclStatusFontSize;
        private FontStyle _acclStatusFontStyle;
        private FontWeight _acclStatusFontWeight;
        private readonly FontStyle _defaultFontStyle = FontStyles.Normal;
        private readonly FontWeight _defaultFontWeight = FontWeights.Normal;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FontManager"/> class.
        /// </summary>
        private FontManager()
        {
            // At least one approved proportional font and one approved monospaced font must be
            // installed. With an empty list, the indexer throws, and the singleton cannot be
            // created.
            _defaultFontFamily = new FontFamily(_proportionalFontFamilyNames[0]);
            _defaultMonospacedFontFamily = new FontFamily(_monospacedFontFamilyNames[0]);

            // Every UI font category starts from the same default family, style and weight. Only
            // the sizes differ: captions 15, menus 14, and the rest 12.
            _acclCaptionFontFamily = _defaultFontFamily;
            _acclCaptionFontSize = _defaultCaptionFontSize;
            _acclCaptionFontStyle = _defaultFontStyle;
            _acclCaptionFontWeight = _defaultFontWeight;

            _acclSmallCaptionFontFamily = _defaultFontFamily;
            _acclSmallCaptionFontSize = _defaultFontSize;
            _acclSmallCaptionFontStyle = _defaultFontStyle;
            _acclSmallCaptionFontWeight = _defaultFontWeight;

            _acclMenuFontFamily = _defaultFontFamily;
            _acclMenuFontSize = _defaultMenuFontSize;
            _acclMenuFontStyle = _defaultFontStyle;
            _acclMenuFontWeight = _defaultFontWeight;

            _acclMessageFontFamily = _defaultFontFamily;
            _acclMessageFontSize = _defaultFontSize;
            _acclMessageFontStyle = _defaultFontStyle;
            _acclMessageFontWeight = _defaultFontWeight;

            _acclStatusFontFamily = _defaultFontFamily;
            _acclStatusFontSize = _defaultFontSize;
            _acclStatusFontStyle = _defaultFontStyle;
            _acclStatusFontWeight = _defaultFontWeight;

            _monospacedFontFamily = _defaultMonospacedFontFamily;
        }
        #endregion

        #region Static Members
        /// <summary>
        /// Loads the approved fonts to use for monospaced text.
        /// </summary>
        /// <returns>Approved monospaced font family names available on this system.</returns>
        private static List<string> LoadApprovedMonospacedFontFamilyNames()
        {
            var fontFamilyNames = new List<string>();

            // Consolas is preferred where available.
            // Windows Vista and Windows 7 and higher.
            var osVersion = Environment.OSVersion.Version;
            // Major version 6 or higher is required before the preferred monospaced font is tried.
            // It is added first, so it becomes the default when it is present.
            if (osVersion.Major >= 6)
            {
                AddFontNameIfAvailable(fontFamilyNames, "Consolas");
            }

            // List order decides the default, so this fallback comes first only when the earlier
            // font is missing.
            AddFontNameIfAvailable(fontFamilyNames, "Lucida Console");

            return fontFamilyNames;
        }

        /// <summary>
        /// Loads the approved fonts to use for maintaining look and feel throughout the application.
        /// </summary>
        /// <returns>Approved proportional font family names.</returns>
        private static List<string> LoadApprovedProportionalFontFamilyNames()
        {
            var fontFamilyNames = new List<string>();
            AddFontNameIfAvailable(fontFamilyNames, "Verdana");
            return fontFamilyNames;
        }

        /// <summary>
        /// Load a statically provided font family to use for branding the application. 
        /// </summary>
        /// <returns>A branded FontFamily object.</returns>
        private static FontFamily LoadBrandedFontFamily()
        {
            // The pack URI is built from this assembly's own name, so the font resolves from this
            // library's embedded resources, whichever application loads it.
            var assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            return new FontFamily(
                new Uri("pack://application:,,,/" + assemblyName + ";component/" +
                "UI/Resources/Resources/Fonts/KeysightSansCondensed"),
                "Keysight Sans Condensed TT");
        }

        /// <summary>
        /// Adds a FontFamily name to the list if that font is available on the current system.
        /// </summary>
        /// <param name="fontNames">The font names to add to.</param>
        /// <param name="fontFamilyName">The FontFamily name to test.</param>
        private static void AddFontNameIfAvailable(List<string> fontNames, string fontFamilyName)
        {
            // The font name must match exactly, including case. SingleOrDefault throws if more
            // than one installed family has the same source.
            var availableFont = Fonts.SystemFontFamilies.SingleOrDefault(ff => ff.Source.Equals(fontFamilyName, StringComparison.Ordinal));
            if (availableFont == null)
            {
                // A missing font is only traced and skipped. The caller's list simply stays
                // shorter.
                var className = typeof(FontManager).Name;
                var warning = String.Format("{0}: Couldn't find font '{1}' on this system.", className, fontFamilyName);
                Trace.WriteLine(warning);
                return;
            }

            // Duplicates are checked ignoring case, so the same family is never listed twice.
            if (!fontNames.Contains(availableFont.Source, StringComparer.OrdinalIgnoreCase))
            {
                fontNames.Add(availableFont.Source);
            }
        }
        #endregion

        #region PropertyChanged Members

        // This event is raised by OnPropertyChanged, which is used by the setters of the properties in this class.

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Singleton
        /// <summary>
        /// Gets the one possible FontManager instance.
        /// </summary>
        public static FontManager Instance
        {
            get
            {
                // Lazy creates the instance once, on first access, in a thread-safe way. The
                // constructor then reads the font lists, which were filled by the field
                // initializers.
                return s_instance.Value;
            }
        }

        #endregion

        #region Public API

        /// <summary>
        /// Gets or sets a value indicating whether or not to use the system fonts.
        /// </summary>
        public bool UseSystemFonts
        {
            get
            {
                return _useSystemFonts;
            }
            set
            {
                // InvalidateMetrics runs before PropertyChanged fires, so the application
                // resources already hold the new values when listeners react.
                SetField(ref _useSystemFonts, value, "UseSystemFonts", InvalidateMetrics);
            }
        }

        /// <summary>
        /// Gets or sets the AcclCaptionFontFamily. 
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemCaption font family.
        /// </remarks>
        public FontFamily AcclCaptionFontFamily
        {
            get
            {
                // The stored value is kept even while system fonts are in use, so turning
                // UseSystemFonts off restores the application's own setting.
                return GetFontValue(_acclCaptionFontFamily, SystemFonts.CaptionFontFamily);
            }
            set
            {
                // A null family is replaced with the default family, so the stored value is never
                // null after a set.
                SetFontValue(ref _acclCaptionFontFamily, value, _defaultFontFamily, "AcclCaptionFontFamily");
            }
        }

        /// <summary>
        /// Gets or sets the AcclCaptionFontSize.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemCaption font size.
        /// </remarks>
        public double AcclCaptionFontSize
        {
            get
            {
                return GetFontValue(_acclCaptionFontSize, SystemFonts.CaptionFontSize);
            }
            set
            {
                // Each setter passes its own property name, and that name plus "Key" must equal
                // the matching resource key constant, or the resource is never found.
                SetFontValue(ref _acclCaptionFontSize, value, "AcclCaptionFontSize");
            }
        }

        /// <summary>
        /// Gets or sets the AcclCaptionFontStyle.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemCaption font style.
        /// </remarks>
        public FontStyle AcclCaptionFontStyle
        {
            get
            {
                return GetFontValue(_acclCaptionFontStyle, SystemFonts.CaptionFontStyle);
            }
            set
            {
                SetFontValue(ref _acclCaptionFontStyle, value, "AcclCaptionFontStyle");
            }
        }

        /// <summary>
        /// Gets or sets the AcclCaptionFontWeight.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemCaption font weight.
        /// </remarks>
        public FontWeight AcclCaptionFontWeight
        {
            get
            {
                return GetFontValue(_acclCaptionFontWeight, SystemFonts.CaptionFontWeight);
            }
            set
            {
                SetFontValue(ref _acclCaptionFontWeight, value, "AcclCaptionFontWeight");
            }
        }

        /// <summary>
        /// Gets or sets the AcclSmallCaptionFontFamily.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemSmallCaption font family.
        /// </remarks>
        public FontFamily AcclSmallCaptionFontFamily
        {
            get
            {
                return GetFontValue(_acclSmallCaptionFontFamily, SystemFonts.SmallCaptionFontFamily);
            }
            set
            {
                SetFontValue(ref _acclSmallCaptionFontFamily, value, _defaultFontFamily, "AcclSmallCaptionFontFamily");
            }
        }

        /// <summary>
        /// Gets or sets the AcclSmallCaptionFontSize.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemSmallCaption font size.
        /// </remarks>
        public double AcclSmallCaptionFontSize
        {
            get
            {
                return GetFontValue(_acclSmallCaptionFontSize, SystemFonts.SmallCaptionFontSize);
            }
            set
            {
                SetFontValue(ref _acclSmallCaptionFontSize, value, "AcclSmallCaptionFontSize");
            }
        }

        /// <summary>
        /// Gets or sets the AcclSmallCaptionFontStyle.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemSmallCaption font style.
        /// </remarks>
        public FontStyle AcclSmallCaptionFontStyle
        {
            get
            {
                return GetFontValue(_acclSmallCaptionFontStyle, SystemFonts.SmallCaptionFontStyle);
            }
            set
            {
                SetFontValue(ref _acclSmallCaptionFontStyle, value, "AcclSmallCaptionFontStyle");
            }
        }

        /// <summary>
        /// Gets or sets the AcclSmallCaptionFontWeight.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemSmallCaption font weight.
        /// </remarks>
        public FontWeight AcclSmallCaptionFontWeight
        {
            get
            {
                return GetFontValue(_acclSmallCaptionFontWeight, SystemFonts.SmallCaptionFontWeight);
            }
            set
            {
                SetFontValue(ref _acclSmallCaptionFontWeight, value, "AcclSmallCaptionFontWeight");
            }
        }

        /// <summary>
        /// Gets or sets the AcclMenuFontFamily.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemMenu font family.
        /// </remarks>
        public FontFamily AcclMenuFontFamily
        {
            get
            {
                return GetFontValue(_acclMenuFontFamily, SystemFonts.MenuFontFamily);
            }
            set
            {
                SetFontValue(ref _acclMenuFontFamily, value, _defaultFontFamily, "AcclMenuFontFamily");
            }
        }

        /// <summary>
        /// Gets or sets the AcclMenuFontSize.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemMenu font size.
        /// </remarks>
        public double AcclMenuFontSize
        {
            get
            {
                return GetFontValue(_acclMenuFontSize, SystemFonts.MenuFontSize);
            }
            set
            {
                SetFontValue(ref _acclMenuFontSize, value, "AcclMenuFontSize");
            }
        }

        /// <summary>
        /// Gets or sets the AcclMenuFontStyle.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemMenu font style.
        /// </remarks>
        public FontStyle AcclMenuFontStyle
        {
            get
            {
                return GetFontValue(_acclMenuFontStyle, SystemFonts.MenuFontStyle);
            }
            set
            {
                SetFontValue(ref _acclMenuFontStyle, value, "AcclMenuFontStyle");
            }
        }

        /// <summary>
        /// Gets or sets the AcclMenuFontWeight.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemMenu font weight.
        /// </remarks>
        public FontWeight AcclMenuFontWeight
        {
            get
            {
                return GetFontValue(_acclMenuFontWeight, SystemFonts.MenuFontWeight);
            }
            set
            {
                SetFontValue(ref _acclMenuFontWeight, value, "AcclMenuFontWeight");
            }
        }

        /// <summary>
        /// Gets or sets the AcclMessageFontFamily.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemMessage font family.
        /// </remarks>
        public FontFamily AcclMessageFontFamily
        {
            get
            {
                return GetFontValue(_acclMessageFontFamily, SystemFonts.MessageFontFamily);
            }
            set
            {
                SetFontValue(ref _acclMessageFontFamily, value, _defaultFontFamily, "AcclMessageFontFamily");
            }
        }

        /// <summary>
        /// Gets or sets the AcclMessageFontSize.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemMessage font size.
        /// </remarks>
        public double AcclMessageFontSize
        {
            get
            {
                return GetFontValue(_acclMessageFontSize, SystemFonts.MessageFontSize);
            }
            set
            {
                SetFontValue(ref _acclMessageFontSize, value, "AcclMessageFontSize");
            }
        }

        /// <summary>
        /// Gets or sets the AcclMessageFontStyle.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemMessage font style.
        /// </remarks>
        public FontStyle AcclMessageFontStyle
        {
            get
            {
                return GetFontValue(_acclMessageFontStyle, SystemFonts.MessageFontStyle);
            }
            set
            {
                SetFontValue(ref _acclMessageFontStyle, value, "AcclMessageFontStyle");
            }
        }

        /// <summary>
        /// Gets or sets the AcclMessageFontWeight.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemMessage font weight.
        /// </remarks>
        public FontWeight AcclMessageFontWeight
        {
            get
            {
                return GetFontValue(_acclMessageFontWeight, SystemFonts.MessageFontWeight);
            }
            set
            {
                SetFontValue(ref _acclMessageFontWeight, value, "AcclMessageFontWeight");
            }
        }

        /// <summary>
        /// Gets or sets the AcclStatusFontFamily.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemStatus font family.
        /// </remarks>
        public FontFamily AcclStatusFontFamily
        {
            get
            {
                return GetFontValue(_acclStatusFontFamily, SystemFonts.StatusFontFamily);
            }
            set
            {
                SetFontValue(ref _acclStatusFontFamily, value, _defaultFontFamily, "AcclStatusFontFamily");
            }
        }

        /// <summary>
        /// Gets or sets the AcclStatusFontSize.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemStatus font size.
        /// </remarks>
        public double AcclStatusFontSize
        {
            get
            {
                return GetFontValue(_acclStatusFontSize, SystemFonts.StatusFontSize);
            }
            set
            {
                SetFontValue(ref _acclStatusFontSize, value, "AcclStatusFontSize");
            }
        }

        /// <summary>
        /// Gets or sets the AcclStatusFontStyle.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemStatus font style.
        /// </remarks>
        public FontStyle AcclStatusFontStyle
        {
            get
            {
                return GetFontValue(_acclStatusFontStyle, SystemFonts.StatusFontStyle);
            }
            set
            {
                SetFontValue(ref _acclStatusFontStyle, value, "AcclStatusFontStyle");
            }
        }

        /// <summary>
        /// Gets or sets the AcclStatusFontWeight.
        /// </summary>
        /// <remarks>
        /// Should be equivalent to the SystemStatus font weight.
        /// </remarks>
        public FontWeight AcclStatusFontWeight
        {
            get
            {
                return GetFontValue(_acclStatusFontWeight, SystemFonts.StatusFontWeight);
            }
            set
            {
                SetFontValue(ref _acclStatusFontWeight, value, "AcclStatusFontWeight");
            }
        }

        /// <summary>
        /// Gets the read-only (immutable) collection of approved monospaced font families.
        /// </summary>
        public ReadOnlyCollection<string> ApprovedMonospacedFontFamilyNames
        {
            get
            {
                // Each call returns a new read-only wrapper over the same list. Callers cannot
                // change the approved names through it.
                return _monospacedFontFamilyNames.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the read-only (immutable) collection of approved proportional font families.
        /// </summary>
        public ReadOnlyCollection<string> ApprovedProportionalFontFamilyNames
        {
            get
            {
                return _proportionalFontFamilyNames.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the default font to use for monospaced text.
        /// </summary>
        public FontFamily DefaultMonospacedFontFamily
        {
            get
            {
                return _defaultMonospacedFontFamily;
            }
        }

        /// <summary>
        /// Gets or sets the current font family to use for rendering monospaced text.
        /// </summary>
        public FontFamily MonospacedFontFamily
        {
            get
            {
                return _monospacedFontFamily;
            }
            set
            {
                // A null value never takes this early exit, so setting null always restores the
                // default and raises the notification again.
                if (value != null && value.Equals(_monospacedFontFamily))
                    return;

                _monospacedFontFamily = value ?? _defaultMonospacedFontFamily;
                // Unlike the UI font categories, this value is pushed to resources whether or not
                // system fonts are in use.
                UpdateFontFamily(AcclMonospacedFontFamilyKey, _monospacedFontFamily);
                OnPropertyChanged("MonospacedFontFamily");
            }
        }

        /// <summary>
        /// Gets the default font to use for the UI except for monospaced rendering.
        /// </summary>
        public FontFamily DefaultAcclFontFamily
        {
            get
            {
                // The message font family stands in as the general system default.
                return UseSystemFonts ? SystemFonts.MessageFontFamily : _defaultFontFamily;
            }
        }

        /// <summary>
        /// Gets the default font size to use for captions.
        /// </summary>
        public double DefaultAcclCaptionFontSize
        {
            get
            {
                return UseSystemFonts ? SystemFonts.CaptionFontSize : _defaultCaptionFontSize;
            }
        }

        /// <summary>
        /// Gets the default font size to use for small captions.
        /// </summary>
        public double DefaultAcclSmallCaptionFontSize
        {
            get
            {
                return UseSystemFonts ? SystemFonts.SmallCaptionFontSize : _defaultFontSize;
            }
        }

        /// <summary>
        /// Gets the default font size to use for menus.
        /// </summary>
        public double DefaultAcclMenuFontSize
        {
            get
            {
                return UseSystemFonts ? SystemFonts.MenuFontSize : _defaultMenuFontSize;
            }
        }

        /// <summary>
        /// Gets the default font size to use for message font.
        /// </summary>
        public double DefaultAcclMessageFontSize
        {
            get
            {
                return UseSystemFonts ? SystemFonts.MessageFontSize : _defaultFontSize;
            }
        }

        /// <summary>
        /// Gets the default font size to use for status fonts.
        /// </summary>
        public double DefaultAcclStatusFontSize
        {
            get
            {
                return UseSystemFonts ? SystemFonts.StatusFontSize : _defaultFontSize;
            }
        }

        /// <summary>
        /// Gets the default font style to use for the application.
        /// </summary>
        public FontStyle DefaultAcclFontStyle
        {
            get { return _defaultFontStyle; }
        }

        /// <summary>
        /// Gets the default font weight to use for the application.
        /// </summary>
        public FontWeight DefaultAcclFontWeight
        {
            get { return _defaultFontWeight; }
        }

        #endregion Public API

        #region Internal API

        /// <summary>
        /// Installs the font resources into the application resources.
        /// </summary>
        public void InstallFontResources()
        {
            // This call needs a running Application. It must run before any setter or
            // invalidation, because updates only overwrite keys that already exist.
            var appResources = System.Windows.Application.Current.Resources;

            // Populate the default fonts.
            appResources[AcclBrandedElementFontFamilyKey] = _brandedFontFamily;
            // Values are read through the properties, so with UseSystemFonts on, the system
            // metrics are installed instead of the stored fields.
            appResources[AcclMonospacedFontFamilyKey] = MonospacedFontFamily;
            appResources[AcclCaptionFontFamilyKey] = AcclCaptionFontFamily;
            appResources[AcclCaptionFontSizeKey] = AcclCaptionFontSize;
            appResources[AcclCaptionFontWeightKey] = AcclCaptionFontWeight;
            appResources[AcclCaptionFontStyleKey] = AcclCaptionFontStyle;
            appResources[AcclSmallCaptionFontFamilyKey] = AcclSmallCaptionFontFamily;
            appResources[AcclSmallCaptionFontSizeKey] = AcclSmallCaptionFontSize;
            appResources[AcclSmallCaptionFontWeightKey] = AcclSmallCaptionFontWeight;
            appResources[AcclSmallCaptionFontStyleKey] = AcclSmallCaptionFontStyle;
            appResources[AcclMenuFontFamilyKey] = AcclMenuFontFamily;
            appResources[AcclMenuFontSizeKey] = AcclMenuFontSize;
            appResources[AcclMenuFontWeightKey] = AcclMenuFontWeight;
            appResources[AcclMenuFontStyleKey] = AcclMenuFontStyle;
            appResources[AcclMessageFontFamilyKey] = AcclMessageFontFamily;
            appResources[AcclMessageFontSizeKey] = AcclMessageFontSize;
            appResources[AcclMessageFontWeightKey] = AcclMessageFontWeight;
            appResources[AcclMessageFontStyleKey] = AcclMessageFontStyle;
            appResources[AcclStatusFontFamilyKey] = AcclStatusFontFamily;
            appResources[AcclStatusFontSizeKey] = AcclStatusFontSize;
            appResources[AcclStatusFontWeightKey] = AcclStatusFontWeight;
            appResources[AcclStatusFontStyleKey] = AcclStatusFontStyle;
        }

        /// <summary>
        /// Handler for SystemParameters.NonClientMetricsChanged.
        /// </summary>
        internal void InvalidateMetrics()
        {
            // This only delegates, so both entry points refresh the same set of resources.
            InvalidateNonClientMetrics();
        }

        /// <summary>
        /// Invalidates the non client metrics known by this class.
        /// </summary>
        internal void InvalidateNonClientMetrics()
        {
            // Every resource is updated before any notification is raised, so a listener never
            // sees a mix of old and new resource values.
            UpdateFontFamily(AcclCaptionFontFamilyKey, AcclCaptionFontFamily);
            UpdateFontSize(AcclCaptionFontSizeKey, AcclCaptionFontSize);
            UpdateFontWeight(AcclCaptionFontWeightKey, AcclCaptionFontWeight);
            UpdateFontStyle(AcclCaptionFontStyleKey, AcclCaptionFontStyle);

            UpdateFontFamily(AcclSmallCaptionFontFamilyKey, AcclSmallCaptionFontFamily);
            UpdateFontSize(AcclSmallCaptionFontSizeKey, AcclSmallCaptionFontSize);
            UpdateFontWeight(AcclSmallCaptionFontWeightKey, AcclSmallCaptionFontWeight);
            UpdateFontStyle(AcclSmallCaptionFontStyleKey, AcclSmallCaptionFontStyle);

            UpdateFontFamily(AcclMenuFontFamilyKey, AcclMenuFontFamily);
            UpdateFontSize(AcclMenuFontSizeKey, AcclMenuFontSize);
            UpdateFontWeight(AcclMenuFontWeightKey, AcclMenuFontWeight);
            UpdateFontStyle(AcclMenuFontStyleKey, AcclMenuFontStyle);

            UpdateFontFamily(AcclMessageFontFamilyKey, AcclMessageFontFamily);
            UpdateFontSize(AcclMessageFontSizeKey, AcclMessageFontSize);
            UpdateFontWeight(AcclMessageFontWeightKey, AcclMessageFontWeight);
            UpdateFontStyle(AcclMessageFontStyleKey, AcclMessageFontStyle);

            UpdateFontFamily(AcclStatusFontFamilyKey, AcclStatusFontFamily);
            UpdateFontSize(AcclStatusFontSizeKey, AcclStatusFontSize);
            UpdateFontWeight(AcclStatusFontWeightKey, AcclStatusFontWeight);
            UpdateFontStyle(AcclStatusFontStyleKey, AcclStatusFontStyle);

            // Notify font listeners of changes.
            OnPropertyChanged("AcclCaptionFontFamily");
            OnPropertyChanged("AcclCaptionFontSize");
            OnPropertyChanged("AcclCaptionFontWeight");
            OnPropertyChanged("AcclCaptionFontStyle");

            OnPropertyChanged("AcclSmallCaptionFontFamily");
            OnPropertyChanged("AcclSmallCaptionFontSize");
            OnPropertyChanged("AcclSmallCaptionFontWeight");
            OnPropertyChanged("AcclSmallCaptionFontStyle");

            OnPropertyChanged("AcclMenuFontFamily");
            OnPropertyChanged("AcclMenuFontSize");
            OnPropertyChanged("AcclMenuFontWeight");
            OnPropertyChanged("AcclMenuFontStyle");

            OnPropertyChanged("AcclMessageFontFamily");
            OnPropertyChanged("AcclMessageFontSize");
            OnPropertyChanged("AcclMessageFontWeight");
            OnPropertyChanged("AcclMessageFontStyle");

            OnPropertyChanged("AcclStatusFontFamily");
            OnPropertyChanged("AcclStatusFontSize");
            OnPropertyChanged("AcclStatusFontWeight");
            OnPropertyChanged("AcclStatusFontStyle");
        }

        /// <summary>
        /// Updates a font family application resource.
        /// </summary>
        /// <param name="key">The resource key.</param>
        /// <param name="fontFamily">The new font family.</param>
        private static void UpdateFontFamily(string key, FontFamily fontFamily)
        {
            UpdateApplicationResource(key, fontFamily);
        }

        /// <summary>
        /// Updates a font size application resource.
        /// </summary>
        /// <param name="key">The resource key.</param>
        /// <param name="newSize">The new font size.</param>
        private static void UpdateFontSize(string key, double newSize)
        {
            UpdateApplicationResource(key, newSize);
        }

        /// <summary>
        /// Updates a font weight application resource.
        /// </summary>
        /// <param name="key">The resource key.</param>
        /// <param name="fontWeight">The new font weight.</param>
        private static void UpdateFontWeight(string key, FontWeight fontWeight)
        {
            UpdateApplicationResource(key, fontWeight);
        }

        /// <summary>
        /// Updates a font style application resource.
        /// </summary>
        /// <param name="key">The resource key.</param>
        /// <param name="fontStyle">The new font style.</param>
        private static void UpdateFontStyle(string key, FontStyle fontStyle)
        {
            UpdateApplicationResource(key, fontStyle);
        }

        /// <summary>
        /// Updates an existing application resource; traces a message if the resource is missing.
        /// </summary>
        /// <param name="key">The resource key.</param>
        /// <param name="value">The new value.</param>
        private static void UpdateApplicationResource(string key, object value)
        {
            var appResources = System.Windows.Application.Current.Resources;
            // Keys that are absent are traced and skipped, never added, so installing resources
            // beforehand is what makes updates take effect.
            if (!appResources.Contains(key))
            {
                var className = typeof(FontManager).Name;
                var error = String.Format("{0}: Couldn't find resource '{1}' to update its value to {2}.",
                    className, key, value ?? "<null>");
                Trace.WriteLine(error);
                return;
            }

            // Replacing the value in the resource dictionary is what refreshes dynamic resource
            // references in the UI.
            appResources[key] = value;
        }

        #endregion

        #region Internal Helpers

        private T GetFontValue<T>(T value, T systemFontsValue)
        {
            // Every Accl property getter goes through this method, so the UseSystemFonts flag
            // decides each value at read time.
            return UseSystemFonts ? systemFontsValue : value;
        }

        private bool SetFontValue<T>(ref T field, T value, T defaultValue, string propertyName)
            where T : class
        {
            // The null replacement happens after the equality check, so passing null while the
            // field already holds the default still counts as a change and notifies.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value ?? defaultValue;

            // While system fonts are active, only the field changes. The resource keeps the system
            // value until metrics are invalidated after UseSystemFonts is turned off.
            if (!UseSystemFonts) UpdateApplicationResource(propertyName + "Key", field);
            OnPropertyChanged(propertyName);

            return true;
        }

        private bool SetFontValue<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;

            // Value types cannot be null, so the value is written as given, with no default
            // substitution.
            if (!UseSystemFonts) UpdateApplicationResource(propertyName + "Key", value);
            OnPropertyChanged(propertyName);

            return true;
        }

        /// <summary>
        ///  Sets a member field to a given value, and raises the PropertyChanged event if necessary.
        /// </summary>
        /// <typeparam name="T">The field type</typeparam>
        /// <param name="field">The field.</param>
        /// <param name="value">The value.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="prePropertyChangedAction">An action to perform prior to notifying of a property change.</param>
        /// <returns>
        ///  true if the value changed, and the PropertyChanged event fired, false otherwise.
        /// </returns>
        private bool SetField<T>(ref T field, T value, string propertyName, Action prePropertyChangedAction = null)
        {
            // Equal values return early, so neither the action nor the notification runs twice for
            // a repeated set.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;

            // The action runs after the field is assigned, so it sees the new value when it reads
            // the properties.
            if (prePropertyChangedAction != null)
                prePropertyChangedAction();

            OnPropertyChanged(propertyName);
            return true;
        }

        private void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                // When raising the UI's property changed event,
                // we can pass 'this' as a source since the UI expects us to be FontManager.Instance.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Internal Helpers

        #region Static Fields

        /// <summary>
        /// Generates lazily the one possible instance (singleton design pattern).
        /// </summary>
        private static readonly Lazy<FontManager> s_instance = new Lazy<FontManager>(() => new FontManager());

        #endregion

    }
}
