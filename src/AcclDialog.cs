using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI
{
    /// <summary>
    /// Base class for creating modal or modeless dialogs.  Provides functionality to control title, allowing for a custom menu bar.  Also  
    /// provides method for determining if dialog is modal.  Allows creation of a custom title bar (SoftKeyBar) which optionally contains a close and possibly a minimize button.  
    /// This requires that a custom template is created, but this base class provides all commands for use for minimizing, limiting maximizing, and closing.
    /// Additionally allows configuring (i.e. adding or removing) multiple system menu items as well as provide the option of hiding or showing the system menu icon.  This class also 
    /// provides helper methods for setting the dialogs position and size.
    /// </summary>
    public class AcclDialog : AcclWindowBase
    {
        /// <summary>
        /// Used for both minimizing and restoring, so each takes 0.3 seconds.
        /// </summary>
        private const double MINIMIZE_ANIMATION_DURATION_MS = 300;
        private const double DEFAULT_MAX_WIDTH = 1024;
        private const double DEFAULT_MAX_HEIGHT = 768;
        private static Size s_defaultMaxSize;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static AcclDialog()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AcclDialog), new FrameworkPropertyMetadata(typeof(AcclDialog), FrameworkPropertyMetadataOptions.AffectsRender));
            s_defaultMaxSize = new Size(DEFAULT_MAX_WIDTH, DEFAULT_MAX_HEIGHT);
        }

        /// <summary>
        /// When dialogs call SetDialogLocation or SetDialogLocationRelativeToOwner, the dialogs
        /// ensure that they will fully fit inside the working area of one of the displays.  Rect.Empty
        /// indicates that the screen will first be determined by using the Owner property, and if that is
        /// not set, then it will be determined by using the Application.Current.MainWindow property.  If you 
        /// want to manually tell the algorithm which monitor to place the dialog on, then set this property to
        /// the appropriate working area rectangle.  For example, if you want the monitor at -1680, 0 to be used,
        /// set this property to that monitors WorkingArea size.  
        /// </summary>
        public static Rect ScreenWorkingArea { get; set; }

        /// <summary>
        /// From and To are set later: From on every minimize, To in the constructor from the
        /// minimized height.
        /// </summary>
        private DoubleAnimation _minimizeAnimation = new DoubleAnimation(0, TimeSpan.FromMilliseconds(MINIMIZE_ANIMATION_DURATION_MS));

        /// <summary>
        /// Its To is reset on each minimize to the height the dialog had just before, so restore
        /// returns to that height.
        /// </summary>
        private DoubleAnimation _restoreAnimation = new DoubleAnimation(0, TimeSpan.FromMilliseconds(MINIMIZE_ANIMATION_DURATION_MS));

        private int _minimizedDlgHeight;
        private Button _minimizeButton;
        private Point _defaultLocation;
        private bool _dialogLoadedOnce;
        private SizeToContent _oldSizeToContent;
        private double _oldWidth;
        private double _oldHeight;
        private double _oldMinHeight;
        private bool _minAnimationRunning;
        private bool _restoreAnimationRunning;

        /// <summary>
        /// Specifies whether a dialog will animate itself to and from a minimized position.  This value is false by default.  No individual 
        /// dialog can be animated, because it would be odd if users tools had multiple minimized dialogs running around.  
        /// </summary>
        public static bool AnimateDialogMinimizeAndRestore { get; set; }

        /// <summary>
        /// Specifies the default maximized size of the screen.  To maximize the window to take up the full size of the main screen, set its MaximizeboxEnabled to true and its WindowState to Maximized.
        /// </summary>
        public static Size DefaultMaxSize { get { return s_defaultMaxSize; } set { s_defaultMaxSize = value; } }

        /// <summary>
        /// Creates a dialog with the default title of "Title" (i.e. no plugin-specific name), an automatically assigned icon from the shell, and a visible border.  A border is not strictly needed because
        /// if the dialog is top-most and modeless, the dropshadow effect around the window will suffice for a border.  If the dialog is modal and top-most, the border will not be visible unless it is specified.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public AcclDialog()
        {
            Title = "Title";
            HasMinimizeButton = false;
            HasMaximizeButton = false;          //you can mix and match if you want to - just override this if you want to show maximize button...
            HasSysMenuIcon = false;
            HasDialogFrame = true;
            Loaded += DlgLoaded;
            Closed += new EventHandler(AcclDialog_Closed);
            ContentRendered += new EventHandler(AcclDialog_ContentRendered);

            //We want to make our dialogs WYSIWYG - this allows us to share our UML with overriden sizes (e.g. mathfont), etc
            //We can use LayoutTransform to tell WPF to scale when it has real WYSIWYG sizes....
            SizeToContent = SizeToContent.WidthAndHeight;

            //by default, don't show up in the taskbar
            ShowInTaskbar = false;

            //for performance reasons, the following properties will not change during skin change
            MaxHeight = DefaultMaxSize.Height;
            MaxWidth = DefaultMaxSize.Width;
            // 46 on XP with a resize grip, otherwise 40. This is read once at construction, so a
            // later PlatformLevel change does not affect it.
            _minimizedDlgHeight = PlatformManager.Instance.PlatformLevel == Platform.XP && ResizeMode == ResizeMode.CanResizeWithGrip ? 46 : 40;
            // HoldEnd keeps the animated Height at the final value after the animation ends,
            // until the completion handler removes the animation and sets Height itself.
            _minimizeAnimation.FillBehavior = FillBehavior.HoldEnd;
            _restoreAnimation.FillBehavior = FillBehavior.HoldEnd;
            _minimizeAnimation.To = _minimizedDlgHeight;

            _minimizeAnimation.Completed += new EventHandler(MinimizeAnimationCompleted);
            _restoreAnimation.Completed += new EventHandler(RestoreAnimationCompleted);
        }

        /// <summary>
        /// Called when the template has been applied...thus, we can do place-specific custom/open XAML toggling
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ConfigureCustomXAML();
        }

        /// <summary>
        /// This property stores the initial position of a dialog, and is not intended to be changed once set.  To change a dialogs location, use the inherited Location property.
        /// </summary>
        public Point DefaultLocation
        {
            get { return _defaultLocation; }
            set { _defaultLocation = value; }
        }

        /// <summary>
        /// If true, indicates this dialog should not be closed when CloseAllDialogs() is called.  This is false by default.  
        /// Dialogs don't close by default because CloseAllDialogs() is also used to close some bigger components such as 
        /// PreCannedTransition.  Under that scenario, we don't really want all the dialogs for the transition to close.  If you want
        /// your dialog to be closed when CloseAllDialogs() is called, set this property to false.
        /// </summary>
        public bool IgnoreCloseAllDialogs { get; set; }

        /// <summary>
        /// Indicates whether this dialog was created as modal
        /// </summary>
        public virtual bool IsDialogModal()
        {
            //Terrible, but there isn't any other option.  Things are really locked
            //down at .NET level that there isn't any way to access this value except to 
            //use reflection -- but we don't want that API to be used every 500ms!
            //Hacking into it like this is also risky because we're relying on a private member always being there.
            return (bool)typeof(Window).GetField("_showingAsDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
        }

        protected override void SetStyle(object sender, SkinChangedEventArgs e)
        {
            base.SetStyle(sender, e);
            // A skin change can replace the template, so the minimize button is looked up and
            // wired again.
            ConfigureCustomXAML();
        }

        protected override void OnCloseButtonClicked(EventArgs e)
        {
            base.OnCloseButtonClicked(e);
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            if (_minimizeButton != null)
            {
                _minimizeButton.Click -= MinimizeButtonClick;
            }
            base.OnClosed(e);
        }

        /// <summary>
        /// The position of the dialogs top left corner in screen pixel coordinates.
        /// </summary>
        /// <remarks>
        /// <para>
        /// <c>Position</c> corresponds the dialog's <c>Location</c>. Both
        /// set WPF's <c>Window.Left</c> and <c>Window.Top</c> properties.
        /// </para>
        /// </remarks>
        protected void SetPosition(Point position)
        {
            // Divides by the custom DPI factor, so with a factor of 1.25 a point at 500,250 gives
            // Left 400 and Top 200.
            var customScaleFactor = ScreenManager.GetCustomDpiScaleFactor(this);
            this.Top = position.Y / customScaleFactor;
            this.Left = position.X / customScaleFactor;
        }

        protected virtual void Initialize()
        {
        }

        private void ConfigureCustomXAML()
        {
            if (HasCustomChrome)
            {
                _minimizeButton = Template.FindName("MinimizeButton", this) as Button;
                if (_minimizeButton != null)
                {
                    // Removing before adding keeps repeated template applications from attaching
                    // the handler twice.
                    _minimizeButton.Click -= MinimizeButtonClick;
                    _minimizeButton.Click += MinimizeButtonClick;
                }
            }
        }

        private bool Has_Context_For_WPF_Encroaching_Border_Defect()
        {
            // Matches the case where no system frame, no transparency and sizing to content are
            // all in effect.
            if (WindowStyle == System.Windows.WindowStyle.None && !AllowsTransparency && SizeToContent == SizeToContent.WidthAndHeight) return true;
            return false;
        }

        private void WPF_Encroaching_Border_Defect_Workaround()
        {
            //This resolves a WPF bug:
            //The resovle is needed for situations where two factors are true
            //a) the window style is none
            //b) the window size is width and height
            //
            //Without this fix, the window will redraw with a small border the first time this window appears (even if its only
            //factor is whether the systemStyle is on or off), and will fix itself the next time the window is drawn again.
            if (Has_Context_For_WPF_Encroaching_Border_Defect())
            {
                // Switching to Manual and back forces a new size-to-content layout pass.
                SizeToContent = SizeToContent.Manual;
                SizeToContent = SizeToContent.WidthAndHeight;
            }
        }

        void AcclDialog_ContentRendered(object sender, EventArgs e)
        {
            WPF_Encroaching_Border_Defect_Workaround();
        }

        private void AcclDialog_Closed(object sender, EventArgs e)
        {
            Window owner = Owner;
            if (owner != null)
            {
                // Returning focus to the owner keeps another application from being activated
                // after the dialog closes.
                owner.Activate();
            }
        }

        private void DlgLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, for example after reparenting, but Initialize must
            // run only once.
            if (!_dialogLoadedOnce)
            {
                Initialize();
                _dialogLoadedOnce = true;
            }
        }

        private void RestorePreMinimizedState()
        {
            SizeToContent = _oldSizeToContent;
            Width = _oldWidth;
            Height = _oldHeight;
            MinHeight = _oldMinHeight;
        }

        private void MinimizeButtonClick(object sender, RoutedEventArgs e)
        {
            // Clicks during an animation are ignored so saved state and the animation flags cannot
            // get out of step.
            if (_restoreAnimationRunning || _minAnimationRunning)
            {
                return; //do nothing, animation is still running
            }

            // With animation, IsMinimized only flips in the completion handlers, so the state
            // stays unchanged while the animation plays.
            if (IsMinimized)
            {
                if (AnimateDialogMinimizeAndRestore)
                {
                    _restoreAnimationRunning = true;
                    // The restore animation holds its end height. RestorePreMinimizedState, run on
                    // completion, then sets the saved Height.
                    BeginAnimation(HeightProperty, _restoreAnimation);
                    return;
                }

                RestorePreMinimizedState();
                IsMinimized = false;
            }
            else
            {
                // The size must be saved before Height is animated or set, otherwise the minimized
                // height would be saved instead.
                SavePreMinimizedState();
                if (AnimateDialogMinimizeAndRestore)
                {
                    _minAnimationRunning = true;
                    BeginAnimation(HeightProperty, _minimizeAnimation);
                    return;
                }

                SetMinimizedState();
                IsMinimized = true;
            }
        }

        private void RestoreAnimationCompleted(object sender, EventArgs e)
        {
            BeginAnimation(HeightProperty, null);
            RestorePreMinimizedState();
            _restoreAnimationRunning = false;
            IsMinimized = false;
        }

        private void SetMinimizedState()
        {
            Height = _minimizedDlgHeight;
        }

        private void MinimizeAnimationCompleted(object sender, EventArgs e)
        {
            BeginAnimation(HeightProperty, null);
            SetMinimizedState();
            _minAnimationRunning = false;
            IsMinimized = true;
        }

        private void SavePreMinimizedState()
        {
            //Snapshot the original contetx
            _oldSizeToContent = SizeToContent;
            // Manual sizing is needed so the explicit Height can shrink the window; with
            // WidthAndHeight the content would set the size again.
            SizeToContent = SizeToContent.Manual;

            _oldMinHeight = MinHeight;
            // A MinHeight above the minimized height would stop the window from getting that
            // small.
            MinHeight = 0;

            _oldWidth = Width;
            // Width and Height may be NaN under content sizing, so they are pinned to the current
            // rendered size.
            Width = ActualWidth;

            _oldHeight = Height;
            Height = ActualHeight;

            //Make the "to" of the restore = to the actual height of the dialog we've just minimized
            _minimizeAnimation.From = ActualHeight;
            _restoreAnimation.To = ActualHeight;
        }
    }
}
