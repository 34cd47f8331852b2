/*
 * View model for an about dialog that owns a single AboutBoxWindow and drives it in two ways. It
 * becomes the window's DataContext in ShowModal for binding, and several property setters also
 * switch named controls of that window between visible and collapsed. The constructor checks the
 * required texts, builds the support hyperlink command from a settings value, and fills the
 * collections and the options line limit before it creates the window. UIElements hands callers
 * the window's named controls for further styling. ShowModal blocks until the dialog closes.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Agilent.Ccl.Wsl.Properties;

namespace Agilent.Ccl.Wsl.UI.Dialogs
{
    public class AboutBox : ViewModelBase
    {
        /// <summary>
        /// Created as the last step of the constructor, so setters that reach into the window can
        /// rely on it once construction has finished.
        /// </summary>
        private readonly AboutBoxWindow _view;
        private Uri _applicationImageUri;
        private string _applicationName;
        private string _applicationNameSubtitle;
        private string _applicationVersionInformation;
        private string _applicationLicenseInformation;
        private string _additionalInformation;
        private string _copyrightDates;
        private string _optionsLabelText;
        /// <summary>
        /// Both flags start false. Their setters touch the window only on a real change, so until
        /// then the controls keep whatever visibility the window starts with.
        /// </summary>
        private bool _isOptionsVisible = false;
        private bool _hasHelpButton = false;
        private int _optionsMaxLines;

        /// <summary>
        /// Create instance of UI.Dialogs.AboutBox viewModel class
        /// </summary>
        /// <param name="applicationName">Used for title bar and form title</param>
        /// <param name="version">Displayed near top under title </param>
        /// <param name="copyrightDates">Copyright statement at bottom of form</param>
        /// <param name="applicationImageUri">web-resolvable Uri to png image for title at top form</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "I am checking vars for null before calling Trim().")]
        public AboutBox(string applicationName, string version, string copyrightDates, Uri applicationImageUri)
        {
            if(string.IsNullOrWhiteSpace(applicationName))
                throw new ArgumentException("Parameter can't be null, empty or only whitespace", "applicationName");
            if(string.IsNullOrWhiteSpace(version))
                throw new ArgumentException("Parameter can't be null, empty or only whitespace", "version");
            if(string.IsNullOrWhiteSpace(copyrightDates))
                throw new ArgumentException("Parameter can't be null, empty or only whitespace", "copyrightDates");

            _applicationName = applicationName;
            _applicationVersionInformation = version;
            _applicationImageUri = applicationImageUri;
            _copyrightDates = copyrightDates;

            _optionsLabelText = AboutBoxWindowRes.OptionsLabelText;

            string supportCmdText = AboutBoxWindowRes.SupportCommandText;
            string keysightSupportUri = Wsl.Properties.Settings.Default.KeysightSupportUri;
            // new Uri throws if the settings value isn't an absolute Uri, and then construction
            // fails before any window exists.
            SupportCommand = new HyperlinkCommandViewModel(supportCmdText, new Uri(keysightSupportUri));
            SupportCommand.ToolTipText = keysightSupportUri;
            UIElements = new AboutBoxUIElements(this);     // Setup UIElements object before use (used by later property set)

            // Observable Collections
            Commands = new ObservableCollection<CommandViewModel> { SupportCommand };
            Options = new ObservableCollection<string>();
            // The setting falls back when it isn't positive: 0 or -3 gives 4, and 6 gives 6. Going
            // through the property keeps its > 0 check satisfied.
            int optionsMaxLines = Wsl.Properties.Settings.Default.AboutBoxOptionsMaxLines;
            OptionsMaxLines = (optionsMaxLines > 0)
                ? optionsMaxLines
                : 4;
            _view = new AboutBoxWindow();
        }

        /// <summary>
        /// Static, so every AboutBox constructed replaces the one instance shared by all of them.
        /// </summary>
        public static HyperlinkCommandViewModel SupportCommand { get; private set; }
        public ObservableCollection<CommandViewModel> Commands { get; private set; }
        public ObservableCollection<string> Options { get; private set; }
        public AboutBoxUIElements UIElements { get; private set; }

        public Uri ApplicationImageUri
        {
            get => _applicationImageUri;
            set => SetProperty(ref _applicationImageUri, value, () => ApplicationImageUri);
        }
        public string ApplicationName
        {
            get => _applicationName;
            set => SetProperty(ref _applicationName, value, () => ApplicationName);
        }
        public string ApplicationNameSubtitle
        {
            get => _applicationNameSubtitle;
            set
            {
                // The change test comes first, so assigning the current value leaves the window
                // alone. Null or "" collapses the subtitle block, and anything else, even
                // whitespace, shows it.
                if (value != _applicationNameSubtitle)
                {
                    if (string.IsNullOrEmpty(value))
                        _view._subtitleTextBlock.Visibility = Visibility.Collapsed;
                    else _view._subtitleTextBlock.Visibility = Visibility.Visible;
                    _applicationNameSubtitle = value;
                    OnPropertyChanged(() => ApplicationNameSubtitle);
                }
            }
        }
        public string ApplicationVersionInformation
        {
            get => _applicationVersionInformation;
            set => SetProperty(ref _applicationVersionInformation, value, () => ApplicationVersionInformation);
        }
        public string ApplicationLicenseInformation
        {
            get => _applicationLicenseInformation;
            set
            {
                // Same pattern as ApplicationNameSubtitle, applied to the license block.
                if (value != _applicationLicenseInformation)
                {
                    if (string.IsNullOrEmpty(value))
                        _view._licenseTextBlock.Visibility = Visibility.Collapsed;
                    else _view._licenseTextBlock.Visibility = Visibility.Visible;
                    _applicationLicenseInformation = value;
                    OnPropertyChanged(() => ApplicationLicenseInformation);
                }
            }
        }
        public string AdditionalInformation
        {
            get => _additionalInformation;
            set
            {
                if (value != _additionalInformation)
                {
                    // Same pattern again, applied to the additional information block.
                    if (string.IsNullOrEmpty(value))
                        _view._additionalInfoTextBlock.Visibility = Visibility.Collapsed;
                    else _view._additionalInfoTextBlock.Visibility = Visibility.Visible;
                    _additionalInformation = value;
                    OnPropertyChanged(() => AdditionalInformation);
                }
            }
        }
        public string CopyrightDates
        {
            get => _copyrightDates;
            set => SetProperty(ref _copyrightDates, value, () => CopyrightDates);
        }
        public string Copyright { get { return string.Format("© Keysight Technologies {0}", _copyrightDates); } }

        public int OptionsMaxLines
        {
            get => _optionsMaxLines;
            set
            {
                // The check runs before SetProperty, so a value of zero or less is never stored.
                if (value <= 0)
                    throw new ArgumentException("AboutBox.OptionsMaxLine new value must be > 0");
                SetProperty(ref _optionsMaxLines, value, () => OptionsMaxLines);
            }
        }
        public bool IsOptionsVisible
        {
            get => _isOptionsVisible;
            set
            {
                if (value != _isOptionsVisible)
                {
                    _isOptionsVisible = value;
                    // Collapsed rather than hidden, so the options panel gives up its layout space
                    // when turned off.
                    _view._optionsStackPanel.Visibility = (value) ? Visibility.Visible : Visibility.Collapsed;
                    OnPropertyChanged(() => IsOptionsVisible);
                }
            }
        }
        public string OptionsLabelText
        {
            get => _optionsLabelText;
            set => SetProperty(ref _optionsLabelText, value, () => OptionsLabelText);
        }
        public bool HasHelpButton
        {
            get => _hasHelpButton;
            set
            {
                if (value != _hasHelpButton)
                {
                    _hasHelpButton = value;
                    // Pushed straight to the window, which decides how to show the help button.
                    _view.HasHelpButton = value;
                    OnPropertyChanged(() => HasHelpButton);
                }
            }
        }

        /// <summary>
        /// Handlers are attached to the window's own event rather than stored here. They receive
        /// whatever sender and arguments the window passes.
        /// </summary>
        public event EventHandler<EventArgs> DialogHelpInvoked
        {
            add { _view.HelpButtonClicked += value; }
            remove { _view.HelpButtonClicked -= value; }
        }

        public void ShowModal(Window owner)
        {
            _view.Owner = owner;
            _view.DataContext = this;
            // Copied once, at show time. Setting OptionsMaxLines after this call does not reach
            // the window's property.
            _view.OptionsMaxLines = OptionsMaxLines;
            // ShowDialog returns only after the window closes. A closed WPF window can't be shown
            // again, so each AboutBox supports one dialog.
            _view.ShowDialog();
        }

        /// <summary>
        /// Every getter reads the parent's window at call time, so this object can exist before the
        /// window does, as it does during construction.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public class AboutBoxUIElements
        {
            AboutBox _parent;
            internal AboutBoxUIElements(AboutBox parent) => _parent = parent;
            public Window Window { get { return _parent._view; } }
            public System.Windows.Controls.Image ApplicationImage { get { return _parent._view._applicationImage; } }
            public TextBlock ApplicationNameTextBlock { get { return _parent._view._nameTextBlock; } }
            public TextBlock ApplicationNameSubtitle { get { return _parent._view._subtitleTextBlock; } }
            public StackPanel CommandLinksStackPanel { get { return _parent._view._commandLinksStackPanel; } }
            public TextBlock ApplicationLicenseInformationTextBlock { get { return _parent._view._licenseTextBlock; } }
            public Grid MainGrid { get { return _parent._view._mainGrid; } }
            public Label OptionsLabel { get { return _parent._view._optionsLabel; } }
            public ListBox OptionsListBox { get { return _parent._view._optionsListBox; } }
            public StackPanel OptionsStackPanel { get { return _parent._view._optionsStackPanel; } }
            public TextBlock AdditionalInformationTextBlock { get { return _parent._view._additionalInfoTextBlock; } }
        }
    }
}
