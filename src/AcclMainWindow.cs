/*
 * A WPF window that wires its own chrome buttons (minimize, maximize/restore, help, close) from
 * the applied template and hooks Win32 messages so a maximized window fits the monitor's work
 * area. OnApplyTemplate and every skin change run ConfigureCustomXAML, which reloads the button
 * styles, finds the named template buttons and attaches their click handlers. UI culture changes
 * refresh the tooltips through a handler kept in a field. WndProcHook intercepts WM_GETMINMAXINFO
 * and WM_WINDOWPOSCHANGING, computing the maximized bounds from the nearest monitor, the window
 * border size and any auto-hide taskbar. OnClosed detaches the handlers that ConfigureCustomXAML
 * and the constructor attached.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Agilent.Ccl.Wsl.Properties;
using Agilent.Ccl.Wsl.UI.Managers;

namespace Agilent.Ccl.Wsl.UI
{
    #region AcclMainWindow Class Definition

    /// <summary>
    /// Provides the interface for common window capabilities for all WSL applications.
    /// </summary>
    public class AcclMainWindow : AcclWindowBase
    {
        #region Fields ****************************************************************

        /// <summary>
        /// Reference to the culture change handler.
        /// </summary>
        private EventHandler<CultureChangedEventArgs> _cultureChangedHandler;

        /// <summary>
        /// The HasRestoreButton dependency property 
        /// </summary>
        public static readonly DependencyProperty HasRestoreButtonProperty;
        /// <summary>
        /// The MenuContent dependency property 
        /// </summary>
        public static readonly DependencyProperty MenuContentProperty;

        /// <summary>
        /// Reference to the maximize button style.
        /// </summary>
        private Style _maximizeButtonStyle;

        /// <summary>
        /// Reference to the restore down button style.
        /// </summary>
        private Style _restoreDownButtonStyle;

        /// <summary>
        /// Reference to the maximize or restore button.
        /// </summary>
        private Button _maxAndRestoreButton;

        /// <summary>
        /// Reference to the minimize button.
        /// </summary>
        private Button _minimizeButton;

        /// <summary>
        /// Local store for size to content mode
        /// </summary>
        private SizeToContent _oldSizeToContent;

        /// <summary>
        /// Local store for resize mode
        /// </summary>
        private ResizeMode _oldResizeMode;
        #endregion Fields *************************************************************

        #region Constructors **********************************************************

        /// <summary>
        /// Registers both dependency properties. HasRestoreButton defaults to true. MenuContent's
        /// default is one Object instance stored in the metadata, so every window shares it until a
        /// value is set. Overriding DefaultStyleKey makes WPF look up the theme style keyed by
        /// AcclMainWindow instead of the base type's style.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static AcclMainWindow()
        {
            HasRestoreButtonProperty =
                DependencyProperty.Register("HasRestoreButton", typeof(bool), typeof(AcclMainWindow),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

            MenuContentProperty =
               DependencyProperty.Register("MenuContent", typeof(Object), typeof(AcclMainWindow),
               new FrameworkPropertyMetadata(new Object(), FrameworkPropertyMetadataOptions.AffectsRender));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(AcclMainWindow),
                new FrameworkPropertyMetadata(typeof(AcclMainWindow), FrameworkPropertyMetadataOptions.AffectsRender));

        }

        /// <summary>
        /// Default constructor for the AcclMainWindow class.
        /// </summary>
        public AcclMainWindow()
        {
            // Sets the chrome flags the base class reads when building the frame; derived windows
            // or XAML can override them after construction.
            this.Title = "Title";
            this.HasMinimizeButton = true;
            this.HasMaximizeButton = true;
            this.HasSysMenuIcon = true;
            // Activates the window once its content has first rendered, so it takes focus when
            // shown.
            this.ContentRendered += new EventHandler(this.MainWindow_ContentRendered);

            // The delegate is kept in a field so OnClosed can unsubscribe the same instance; an
            // inline anonymous delegate could not be removed later, and the culture manager would
            // keep this window referenced.
            this._cultureChangedHandler
                = delegate(Object sender, CultureChangedEventArgs e)
                {
                    this.ConfigureToolTipsForChromeButtons();
                };

            CultureManager.Instance.CurrentUICultureChanged += this._cultureChangedHandler;

            this.ShowInTaskbar = true;
        }

        #endregion Constructors *******************************************************

        #region Public Methods ********************************************************

        /// <summary>
        /// Runs after base.OnApplyTemplate so the template's named buttons can be found. Captures
        /// the initial ResizeMode and SizeToContent as the baseline that RestorePreMaximizedState
        /// puts back.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.ConfigureCustomXAML();
            this._oldResizeMode = this.ResizeMode;
            this._oldSizeToContent = this.SizeToContent;
        }

        #endregion Public Methods *****************************************************

        #region Public Properties *****************************************************

        /// <summary>
        /// Gets or sets HasRestoreButton property value.
        /// </summary>
        public bool HasRestoreButton
        {
            get { return (bool)this.GetValue(HasRestoreButtonProperty); }
            set { this.SetValue(HasRestoreButtonProperty, value); }
        }

        /// <summary>
        /// Gets or sets a Menu content
        /// </summary>
        public Object MenuContent
        {
            get { return this.GetValue(MenuContentProperty); }
            set { this.SetValue(MenuContentProperty, value); }
        }

        #endregion Public Properties **************************************************

        #region Protected Methods *****************************************************

        /// <summary>
        /// A skin change can replace the template resources, so the button styles and click wiring
        /// are looked up again after the base applies the new style.
        /// </summary>
        protected override void SetStyle(object sender, SkinChangedEventArgs e)
        {
            base.SetStyle(sender, e);
            this.ConfigureCustomXAML();
        }

        /// <summary>
        /// Both messages are marked handled because the structure at lParam has been rewritten. The
        /// base hook still runs for every message and receives the handled flag.
        /// </summary>
        protected override IntPtr WndProcHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case NativeMethods.WM_GETMINMAXINFO:
                    WmGetMinMaxInfo(hwnd, lParam);
                    handled = true;
                    break;
                case NativeMethods.WM_WINDOWPOSCHANGING:
                    WmWindowPosChangingHandler(hwnd, lParam);
                    handled = true;
                    break;
            }

            return base.WndProcHook(hwnd, msg, wParam, lParam, ref handled);
        }

        protected override void OnCloseButtonClicked(EventArgs e)
        {
            base.OnCloseButtonClicked(e);
            // Closing happens after the base notification, so base handlers run while the window
            // is still open.
            this.Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Detaches handlers from template buttons and the culture manager, which may otherwise
            // keep a reference to this window.
            this.MouseDoubleClick -= this.Window_MouseDoubleClick;
            CultureManager.Instance.CurrentUICultureChanged -= this._cultureChangedHandler;

            if (this._minimizeButton != null)
            {
                this._minimizeButton.Click -= this.MinimizeButtonClick;
            }

            if (this._maxAndRestoreButton != null)
            {
                this._maxAndRestoreButton.Click -= this.OnMaxAndRestoreButtonClicked;
            }

            base.OnClosed(e);
        }

        /// <summary>
        /// Event handler for the maximize or restore button.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event parameters.</param>
        protected virtual void OnMaxAndRestoreButtonClicked(object sender, RoutedEventArgs e)
        {
            // Only Normal and Maximized are toggled; a minimized window keeps its state, but the
            // button is still refreshed. Window_MouseDoubleClick calls this with null sender and
            // arguments, so overrides must accept nulls.
            if (this.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Normal;
            }
            else if (this.WindowState == WindowState.Normal)
            {
                this.WindowState = WindowState.Maximized;
            }

            this.ConfigureMaxAndRestoreButton();
        }

        protected virtual void ConfigureMaxAndRestoreButton()
        {
            // Returns without effect when the template has no MaxAndRestoreButton. Otherwise the
            // button shows the restore look only when maximized, and the maximize look in Normal
            // or Minimized state.
            if (this._maxAndRestoreButton == null)
            {
                return;
            }

            if (this.WindowState == WindowState.Maximized)
            {
                this.SetMaxRestoreButtonVisualState(true);
            }
            else
            {
                this.SetMaxRestoreButtonVisualState(false);
            }
        }

        /// <summary>
        /// Requires _maxAndRestoreButton to be non-null; ConfigureMaxAndRestoreButton checks this
        /// before calling. If TryFindResource found no style, the field is null and assigning it
        /// returns the button to its default style.
        /// </summary>
        protected void SetMaxRestoreButtonVisualState(bool maximized)
        {
            if (maximized)
            {
                this._maxAndRestoreButton.Style = this._restoreDownButtonStyle;
                this._maxAndRestoreButton.ToolTip = ChromeSkinFragmentRes.RestoreButtonTooltip;
            }
            else
            {
                this._maxAndRestoreButton.Style = this._maximizeButtonStyle;
                this._maxAndRestoreButton.ToolTip = ChromeSkinFragmentRes.MaximizeButtonTooltip;
            }
        }

        /// <summary>
        /// Saves the current ResizeMode and SizeToContent, then locks resizing and stops the window
        /// from sizing to its content. Pair each call with RestorePreMaximizedState: calling Save
        /// twice in a row overwrites the saved values with NoResize and Manual.
        /// </summary>
        protected void SavePreMaximizedState()
        {
            this._oldResizeMode = this.ResizeMode;
            this.ResizeMode = ResizeMode.NoResize;

            this._oldSizeToContent = this.SizeToContent;
            this.SizeToContent = SizeToContent.Manual;
        }

        protected void RestorePreMaximizedState()
        {
            // SizeToContent is restored before ResizeMode, in the reverse order of
            // SavePreMaximizedState.
            this.SizeToContent = this._oldSizeToContent;
            this.ResizeMode = this._oldResizeMode;
        }

        /// <summary>
        /// Coordinates are WPF device-independent units, as for Top and Left themselves.
        /// </summary>
        protected void SetPosition(Point position)
        {
            this.Top = position.Y;
            this.Left = position.X;
        }

        #endregion Protected Methods **************************************************

        #region Private Methods *******************************************************

        /// <summary>
        /// Setup the custom XAML for the AcclMainWindow.
        /// </summary>
        private void ConfigureCustomXAML()
        {
            // Windows without custom chrome, or without a template yet, keep the standard frame
            // and need no wiring.
            if (!this.HasCustomChrome)
            {
                return;
            }

            if (this.Template == null)
            {
                return;
            }

            // TryFindResource returns null for a missing key, so the casts leave the style fields
            // null rather than throwing.
            this._maximizeButtonStyle = (Style)this.TryFindResource("AcclMaximizeButtonStyle");
            this._restoreDownButtonStyle = (Style)this.TryFindResource("AcclRestoreDownButtonStyle");

            // Removing before adding keeps exactly one subscription, although this method runs on
            // every template apply and every skin change. The same pattern is used for the buttons
            // below.
            this.MouseDoubleClick -= this.Window_MouseDoubleClick;
            this.MouseDoubleClick += this.Window_MouseDoubleClick;

            this.ConfigureToolTipsForChromeButtons();

            this._minimizeButton = this.Template.FindName("MinimizeButton", this) as Button;
            if (this._minimizeButton != null)
            {
                this._minimizeButton.Click -= this.MinimizeButtonClick;
                this._minimizeButton.Click += this.MinimizeButtonClick;
            }

            this._maxAndRestoreButton = this.Template.FindName("MaxAndRestoreButton", this) as Button;
            if (this._maxAndRestoreButton != null)
            {
                this._maxAndRestoreButton.Click -= this.OnMaxAndRestoreButtonClicked;
                this._maxAndRestoreButton.Click += this.OnMaxAndRestoreButtonClicked;
            }
        }

        /// <summary>
        /// Setup the tool tips for the chrome buttons.
        /// </summary>
        private void ConfigureToolTipsForChromeButtons()
        {
            // Also runs from the culture-change handler, so the tooltip resource strings are read
            // again in the new UI culture. A button missing from the template is skipped.
            if (this.Template == null)
            {
                return;
            }

            Button helpButton = this.Template.FindName("HelpButton", this) as Button;
            if (helpButton != null)
            {
                helpButton.ToolTip = ChromeSkinFragmentRes.HelpButtonTooltip;
            }

            Button minimizeButton = this.Template.FindName("MinimizeButton", this) as Button;
            if (minimizeButton != null)
            {
                minimizeButton.ToolTip = ChromeSkinFragmentRes.MinimzeButtonTooltip;
            }

            // Reassigns the cached button field and restyles it from the current WindowState, so
            // its tooltip also follows the culture.
            this._maxAndRestoreButton = this.Template.FindName("MaxAndRestoreButton", this) as Button;
            if (this._maxAndRestoreButton != null)
            {
                this.ConfigureMaxAndRestoreButton();
            }

            Button closeButton = this.Template.FindName("CloseButton", this) as Button;
            if (closeButton != null)
            {
                closeButton.ToolTip = ChromeSkinFragmentRes.CloseButtonTooltip;
            }
        }

        /// <summary>
        /// Handles the Main Window load
        /// </summary>
        /// <param name="sender">MainWindow</param>
        /// <param name="e">Event argumrnts</param>
        private void MainWindow_ContentRendered(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// Minimize button click event handler
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void MinimizeButtonClick(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void Window_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a double-click whose original source is the TitleBar element itself toggles the
            // state. A double-click on a child of the title bar reports that child as its source
            // and is ignored.
            if (e.OriginalSource == this.TitleBar)
            {
                this.OnMaxAndRestoreButtonClicked(null, null);
            }
        }

        /// <summary>
        /// Adjust work area size and position for an auto-hide taskbar.
        /// </summary> 
        /// <param name="monitorContainingApplication">Application's monitor.</param> 
        /// <param name="mmi">Reference to WM_GETMINMAXINFO message parameter.</param> 
        /// <param name="borderWidth">Window border width.</param> 
        /// <param name="borderHeight">Window border height.</param> 
        private static NativeMethods.MINMAXINFO AdjustWorkingAreaForAutoHide(IntPtr monitorContainingApplication,
                                    NativeMethods.MINMAXINFO mmi, int borderWidth, int borderHeight)
        {
            // Finds the taskbar by its window class. If there is none, or it sits on another
            // monitor, the incoming MINMAXINFO is returned unchanged. MINMAXINFO is a struct
            // passed by value, so the changes reach the caller only through the return value.
            IntPtr hwnd = NativeMethods.FindWindow("Shell_TrayWnd", null);
            if (hwnd == IntPtr.Zero)
            {
                return mmi;
            }

            IntPtr monitorWithTaskbarOnIt = NativeMethods.MonitorFromWindow(hwnd, NativeMethods.MONITOR_DEFAULTTONEAREST);
            if (!monitorContainingApplication.Equals(monitorWithTaskbarOnIt))
            {
                return mmi;
            }

            NativeMethods.APPBARDATA abd = new NativeMethods.APPBARDATA();
            abd.cbSize = Marshal.SizeOf(abd);
            abd.hWnd = hwnd;

            // GetTaskBarPosition fills abd.rc with the taskbar rectangle. The return value of
            // GetState carries the bit flags tested for ABS_AUTOHIDE.
            NativeMethods.SHAppBarMessage((UInt32)NativeMethods.AppBarMessages.GetTaskBarPosition, ref abd);
            int uEdge = GetEdge(abd.rc);

            NativeMethods.ABState state = (NativeMethods.ABState)NativeMethods.SHAppBarMessage((UInt32)NativeMethods.AppBarMessages.GetState, ref abd).ToUInt32();
            bool autoHide = (state & NativeMethods.ABState.ABS_AUTOHIDE) == NativeMethods.ABState.ABS_AUTOHIDE;
            if (!autoHide)
            {
                return mmi;
            }

            // For an auto-hide taskbar, the maximized window gives up 2 plus the border size on
            // the taskbar's edge. Top and left edges move the origin and shrink the size; right
            // and bottom only shrink it. Example: top edge, borderHeight 8 gives ptMaxPosition.y
            // += 10 and both max heights -= 10.
            switch (uEdge)
            {
                case NativeMethods.ABEdgeTop:
                    mmi.ptMaxPosition.y += 2 + borderHeight;
                    mmi.ptMaxTrackSize.y -= 2 + borderHeight;
                    mmi.ptMaxSize.y -= 2 + borderHeight;
                    break;
                case NativeMethods.ABEdgeLeft:
                    mmi.ptMaxPosition.x += 2 + borderWidth;
                    mmi.ptMaxTrackSize.x -= 2 + borderWidth;
                    mmi.ptMaxSize.x -= 2 + borderWidth;
                    break;
                case NativeMethods.ABEdgeRight:
                    mmi.ptMaxSize.x -= 2 + borderWidth;
                    mmi.ptMaxTrackSize.x -= 2 + borderWidth;
                    break;
                case NativeMethods.ABEdgeBottom:
                    mmi.ptMaxSize.y -= 2 + borderHeight;
                    mmi.ptMaxTrackSize.y -= 2 + borderHeight;
                    break;
                default:
                    return mmi;
            }

            return mmi;
        }

        /// <summary>
        /// Get the edge of the work area based on the specified RECT.
        /// </summary>
        /// <param name="rc">The RECT to evaluate.</param>
        private static int GetEdge(NativeMethods.RECT rc)
        {
            // Classifies the taskbar rectangle, assuming it touches the screen origin when on the
            // left or top. Example on a 1920x1080 screen: (0,0,40,1080) gives left; (0,0,1920,40)
            // gives top; (0,1040,1920,1080) gives bottom because top > left; (1880,0,1920,1080)
            // falls through to right. A square rectangle at the origin also ends as right.
            int nEdge;

            if (rc.top == rc.left && rc.bottom > rc.right)
            {
                nEdge = NativeMethods.ABEdgeLeft;
            }
            else if (rc.top == rc.left && rc.bottom < rc.right)
            {
                nEdge = NativeMethods.ABEdgeTop;
            }
            else if (rc.top > rc.left)
            {
                nEdge = NativeMethods.ABEdgeBottom;
            }
            else
            {
                nEdge = NativeMethods.ABEdgeRight;
            }

            return nEdge;
        }

        /// <summary>
        /// Get the border size of the window.
        /// </summary>
        /// <param name="hwnd">Window handle</param>
        /// <param name="borderWidth">Window width</param>
        /// <param name="borderHeight">Window height</param>
        private static void GetWindowBorderWidth(IntPtr hwnd, out int borderWidth, out int borderHeight)
        {
            // Both outputs start at zero. They stay zero for a layered window, and also when
            // GetWindowInfo fills nothing, because the new struct's ExStyle and border fields are
            // zero.
            borderWidth = 0;
            borderHeight = 0;

            NativeMethods.WINDOWINFO windowInfo = new NativeMethods.WINDOWINFO();
            windowInfo.Size = (uint)Marshal.SizeOf(typeof(NativeMethods.WINDOWINFO));

            NativeMethods.GetWindowInfo(hwnd, ref windowInfo);

            if ((windowInfo.ExStyle & NativeMethods.WS_EX_LAYERED) != NativeMethods.WS_EX_LAYERED)
            {
                borderWidth = (int)windowInfo.WindowBordersWidth;
                borderHeight = (int)windowInfo.WindowBordersHeight;
            }
        }

        /// <summary>
        /// Handles the window dimension changes.
        /// </summary>
        /// <param name="hwnd">Window handle</param>
        /// <param name="lParam">Pointer</param>
        private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            // Reads the MINMAXINFO the system passed in, adjusts it and writes it back. If no
            // monitor is found, lParam is left untouched but still reported as handled.
            NativeMethods.MINMAXINFO mmi =
                (NativeMethods.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(NativeMethods.MINMAXINFO));

            IntPtr monitor = NativeMethods.MonitorFromWindow(
                                        hwnd, NativeMethods.MONITOR_DEFAULTTONEAREST);

            if (monitor != IntPtr.Zero)
            {
                NativeMethods.MONITORINFO monitorInfo = new NativeMethods.MONITORINFO();
                NativeMethods.GetMonitorInfo(monitor, monitorInfo);

                NativeMethods.RECT rcWorkArea = monitorInfo.rcWork;
                NativeMethods.RECT rc = monitorInfo.rcMonitor;

                int borderWidth = 0;
                int borderHeight = 0;
                GetWindowBorderWidth(hwnd, out borderWidth, out borderHeight);

                // The maximized origin is relative to the monitor, pushed outward by the border so
                // the frame lies off the work area. Example: monitor (0,0,1920,1080), work area
                // (0,0,1920,1040), border 8 gives position (-8,-8) and max size 1936x1056.
                mmi.ptMaxPosition.x = rcWorkArea.left - rc.left - borderWidth;
                mmi.ptMaxPosition.y = rcWorkArea.top - rc.top - borderHeight;

                mmi.ptMaxSize.x = Math.Abs(rcWorkArea.right - rcWorkArea.left + (2 * borderWidth));
                mmi.ptMaxSize.y = Math.Abs(rcWorkArea.bottom - rcWorkArea.top + (2 * borderHeight));

                // The largest size the user can drag out is the whole virtual screen (all
                // monitors) plus both borders. The smallest is fixed at 320x240.
                mmi.ptMaxTrackSize.x = (int)(SystemParameters.VirtualScreenWidth + 2 * borderWidth);
                mmi.ptMaxTrackSize.y = (int)(SystemParameters.VirtualScreenHeight + 2 * borderHeight);

                mmi.ptMinTrackSize.x = 320;
                mmi.ptMinTrackSize.y = 240;

                mmi = AdjustWorkingAreaForAutoHide(monitor, mmi, borderWidth, borderHeight);
                // fDeleteOld is true so any previous contents of the unmanaged block are released
                // before the adjusted structure overwrites it.
                Marshal.StructureToPtr(mmi, lParam, true);
            }
        }

        /// <summary>
        /// Handles the window position changes.
        /// </summary>
        /// <param name="hwnd">Window handle</param>
        /// <param name="lParam">Pointer</param>
        private static void WmWindowPosChangingHandler(IntPtr hwnd, IntPtr lParam)
        {
            NativeMethods.WindowPosition pos =
                (NativeMethods.WindowPosition)Marshal.PtrToStructure(lParam, typeof(NativeMethods.WindowPosition));

            // Only acts when the position change carries the StateChanged flag, and picks the
            // monitor nearest to the proposed rectangle rather than to the current window.
            if ((pos.Flags & NativeMethods.WindowPositionFlags.StateChanged) ==
                            NativeMethods.WindowPositionFlags.StateChanged)
            {
                NativeMethods.RECT rc = pos.ToNativeRect();

                IntPtr monitor = NativeMethods.MonitorFromRect(ref rc, NativeMethods.MONITOR_DEFAULTTONEAREST);

                if (monitor != IntPtr.Zero)
                {
                    NativeMethods.MONITORINFO monitorInfo = new NativeMethods.MONITORINFO();
                    NativeMethods.GetMonitorInfo(monitor, monitorInfo);

                    NativeMethods.RECT rcWorkArea = monitorInfo.rcWork;

                    int borderWidth = 0;
                    int borderHeight = 0;
                    GetWindowBorderWidth(hwnd, out borderWidth, out borderHeight);

                    int x = rcWorkArea.left - borderWidth;
                    int y = rcWorkArea.top - borderHeight;

                    // The check matches only a proposal placed exactly at the maximized origin
                    // computed in WmGetMinMaxInfo. Width and height are then capped at the work
                    // area plus both borders. Example: work area 1920x1040, border 8, proposed
                    // width 1950 becomes 1936. The structure is written back only in this case.
                    if (pos.Left == x && pos.Top == y)
                    {
                        int width = Math.Abs(rcWorkArea.right - rcWorkArea.left + (2 * borderWidth));
                        int height = Math.Abs(rcWorkArea.bottom - rcWorkArea.top + (2 * borderHeight));

                        if (pos.Width > width)
                        {
                            pos.Width = width;
                        }

                        if (pos.Height > height)
                        {
                            pos.Height = height;
                        }

                        Marshal.StructureToPtr(pos, lParam, true);
                    }
                }
            }
        }

        #endregion Private Methods ****************************************************
    }

    #endregion AcclMainWindow Class Definition
}
