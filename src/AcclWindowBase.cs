namespace Agilent.Ccl.Wsl.UI
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using Agilent.Ccl.Wsl.UI.Managers;

    /// <summary>
    /// Custom window control that brings custom chrome to the Agilent color schemes. This base class should serve as the
    /// base for any dialog windows used in any Agilent applications. 
    /// </summary>
    public class AcclWindowBase : Window
    {
        /// <summary>
        /// These four properties push native window style bits through OnWindowStyleChanged;
        /// HasTitleBar, IsMinimized and HasCloseButton have no callback and only affect rendering
        /// and template logic.
        /// </summary>
        private static readonly DependencyProperty HasSysMenuIconProperty = DependencyProperty.Register("HasSysMenuIcon", typeof(bool), typeof(AcclWindowBase), new FrameworkPropertyMetadata(false, OnWindowStyleChanged));

        private static readonly DependencyProperty HasDialogFrameProperty = DependencyProperty.Register("HasDialogFrame", typeof(bool), typeof(AcclWindowBase), new FrameworkPropertyMetadata(false, OnWindowStyleChanged));

        private static readonly DependencyProperty HasTitleBarProperty = DependencyProperty.Register("HasTitleBar", typeof(bool), typeof(AcclWindowBase), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        private static readonly DependencyProperty HasHelpButtonProperty = DependencyProperty.Register("HasHelpButton", typeof(bool), typeof(AcclWindowBase), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, OnWindowStyleChanged));

        private static readonly DependencyProperty HasMinimizeButtonProperty = DependencyProperty.Register("HasMinimizeButton", typeof(bool), typeof(AcclWindowBase), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, OnWindowStyleChanged));

        private static readonly DependencyProperty HasMaximizeButtonProperty = DependencyProperty.Register("HasMaximizeButton", typeof(bool), typeof(AcclWindowBase), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, OnWindowStyleChanged));

        private static readonly DependencyProperty IsMinimizedProperty = DependencyProperty.Register("IsMinimized", typeof(bool), typeof(AcclWindowBase), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        private static readonly DependencyProperty HasCloseButtonProperty = DependencyProperty.Register("HasCloseButton", typeof(bool), typeof(AcclWindowBase), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        private EventHandler<EventArgs> closeButtonClicked;

        private EventHandler<EventArgs> helpButtonClicked;

        private object helpTopicId;

        /// <summary>
        /// Initializes a new instance of the <see cref="AcclWindowBase"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public AcclWindowBase()
        {
            // Set the style based on the current skin
            this.SetStyle(this, null);
            // The skin manager instance holds this handler until OnClosed removes it, keeping the
            // window reachable until then.
            SkinManager.Instance.SkinChanged += this.SetStyle;

            // Override the top-level values that have native Win32 equivalents.
            // Control doesn't serve up the message propert resources but Window does, so we have to add them.
            this.SetResourceReference(FontFamilyProperty, "AcclMessageFontFamilyKey");
            // Resource references rather than values, so the fonts follow skin changes at runtime.
            this.SetResourceReference(FontSizeProperty, "AcclMessageFontSizeKey");
            this.SetResourceReference(FontStyleProperty, "AcclMessageFontStyleKey");
            this.SetResourceReference(FontWeightProperty, "AcclMessageFontWeightKey");
        }

        /// <summary>
        /// Applies the control template and wires up the custom chrome parts.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template parts exist only after the template is applied, so the chrome is wired
            // again here.
            this.ConfigureCustomXAML();
        }

        #region Events
        /// <summary>
        /// Occurs when the close button is clicked.
        /// </summary>
        public event EventHandler<EventArgs> CloseButtonClicked
        {
            add
            {
                // Lock-free combine: the exchange succeeds only if no other thread changed the
                // delegate since it was read; otherwise the loop retries with the newer value.
                EventHandler<EventArgs> oldHandler;
                EventHandler<EventArgs> currentHandler = this.closeButtonClicked;
                do
                {
                    oldHandler = currentHandler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.closeButtonClicked, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }

            remove
            {
                // Same retry pattern as add; removing a handler that was never added leaves the
                // delegate unchanged.
                EventHandler<EventArgs> oldHandler;
                EventHandler<EventArgs> currentHandler = this.closeButtonClicked;
                do
                {
                    oldHandler = currentHandler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.closeButtonClicked, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
        }

        /// <summary>
        /// Occurs when the help button is clicked.
        /// </summary>
        public event EventHandler<EventArgs> HelpButtonClicked
        {
            add
            {
                EventHandler<EventArgs> oldHandler;
                EventHandler<EventArgs> currentHandler = this.helpButtonClicked;
                do
                {
                    oldHandler = currentHandler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.helpButtonClicked, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }

            remove
            {
                EventHandler<EventArgs> oldHandler;
                EventHandler<EventArgs> currentHandler = this.helpButtonClicked;
                do
                {
                    oldHandler = currentHandler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.helpButtonClicked, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
        }
        #endregion Events

        #region Properties

        /// <summary>
        /// Gets or sets the help topic identifier.
        /// </summary>
        public object HelpTopicId
        {
            get { return this.helpTopicId; }
            set
            {
                this.helpTopicId = value;
                this.OnUpdateHelpTopicId();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window has a system menu icon.
        /// </summary>
        public bool HasSysMenuIcon
        {
            get { return (bool)this.GetValue(HasSysMenuIconProperty); }
            set { this.SetValue(HasSysMenuIconProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window has a dialog frame.
        /// </summary>
        public bool HasDialogFrame
        {
            get { return (bool)this.GetValue(HasDialogFrameProperty); }
            set { this.SetValue(HasDialogFrameProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window allows dragging the window from the title bar.
        /// </summary>
        public bool HasTitleBar
        {
            get { return (bool)this.GetValue(HasTitleBarProperty); }
            set { this.SetValue(HasTitleBarProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window has the Help (?) button.
        /// </summary>
        public bool HasHelpButton
        {
            get { return (bool)this.GetValue(HasHelpButtonProperty); }
            set { this.SetValue(HasHelpButtonProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window has a maximize button.
        /// </summary>
        public bool HasMaximizeButton
        {
            get { return (bool)this.GetValue(HasMaximizeButtonProperty); }
            set { this.SetValue(HasMaximizeButtonProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window has a minimize button.
        /// </summary>
        public bool HasMinimizeButton
        {
            get { return (bool)this.GetValue(HasMinimizeButtonProperty); }
            set { this.SetValue(HasMinimizeButtonProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window is in the minimized state.
        /// </summary>
        public bool IsMinimized
        {
            get { return (bool)this.GetValue(IsMinimizedProperty); }
            set { this.SetValue(IsMinimizedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window has a close button.
        /// </summary>
        public bool HasCloseButton
        {
            get { return (bool)this.GetValue(HasCloseButtonProperty); }
            set { this.SetValue(HasCloseButtonProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the window needs to adjust behavior for a custom chrome style set.
        /// </summary>
        public bool HasCustomChrome
        {
            get
            {
                // Custom chrome requires a borderless window and a foundational skin in the Custom
                // category; then any of three sources of CustomChrome is enough.
                if (this.WindowStyle == WindowStyle.None && SkinManager.Instance.FoundationalSkinInstance.IsSkinCategory(SkinCategories.Custom, SkinMatchingModes.Inclusive))
                {
                    if (SkinManager.Instance.FoundationalSkinInstance.IsSkinCategory(SkinCategories.CustomChrome, SkinMatchingModes.Inclusive))
                    {
                        return true;
                    }

                    // A CustomChrome skin counts here only if the foundational skin can merge with
                    // it.
                    foreach (var skinInstance in SkinManager.Instance.FindSkinInstances(SkinCategories.Any, SkinMatchingModes.Inclusive))
                    {
                        if (skinInstance.IsSkinCategory(SkinCategories.CustomChrome, SkinMatchingModes.Inclusive) && SkinManager.Instance.FoundationalSkinInstance.HasMergeRelationship(skinInstance.GetType()))
                        {
                            return true;
                        }
                    }

                    // Any active CustomChrome skin also qualifies, with no merge check.
                    foreach (var skinInstance in SkinManager.Instance.FindSkinInstances(SkinCategories.Active, SkinMatchingModes.Inclusive))
                    {
                        if (skinInstance.IsSkinCategory(SkinCategories.CustomChrome, SkinMatchingModes.Inclusive))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the control template's close button.
        /// </summary>
        protected Button CloseButton { get; private set; }

        /// <summary>
        /// Gets the control template's help button.
        /// </summary>
        protected Button HelpButton { get; private set; }

        /// <summary>
        /// Gets the control template's title bar.
        /// </summary>
        protected Border TitleBar { get; private set; }

        /// <summary>
        /// Gets the window's HWND source.
        /// </summary>
        protected HwndSource HwndSource { get; private set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Raises the Closed event.
        /// </summary>
        /// <param name="e">The event data</param>
        protected override void OnClosed(EventArgs e)
        {
            // Detaching from the skin manager first keeps skin changes from restyling a closed
            // window.
            SkinManager.Instance.SkinChanged -= this.SetStyle;

            if (this.TitleBar != null)
            {
                this.TitleBar.MouseLeftButtonDown -= this.TitleBarMouseLeftButtonDown;
            }

            if (this.CloseButton != null)
            {
                this.CloseButton.Click -= this.CloseButton_Click;
            }

            if (this.HelpButton != null)
            {
                this.HelpButton.Click -= this.HelpButton_Click;
            }

            this.MouseLeftButtonDown -= this.WindowMouseLeftButtonDown;

            // Clean up the HwndSource
            if (this.HwndSource != null)
            {
                // The source reference is cleared after disposal so late style changes skip native
                // calls.
                this.HwndSource.Dispose();
                this.HwndSource = null;
            }

            base.OnClosed(e);
        }

        /// <summary>
        /// Raises the CloseButtonClicked event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected virtual void OnCloseButtonClicked(EventArgs e)
        {
            // Reading the field once keeps a concurrent removal from nulling it between the check
            // and the call.
            var handler = this.closeButtonClicked;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises the HelpButtonClicked event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected virtual void OnHelpButtonClicked(EventArgs e)
        {
            var handler = this.helpButtonClicked;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises the System.Windows.Window.SourceInitialized event.
        /// </summary>
        /// <param name="e">A System.Windows.RoutedEventArgs that contains the event data.</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "hwndSource")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "OnSourceInitialized")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "AcclWindowBase", Justification = "This is just debug text.")]
        protected override void OnSourceInitialized(EventArgs e)
        {
            this.HwndSource = (HwndSource)PresentationSource.FromVisual(this);

            if (this.HwndSource == null)
            {
                // Trace.Fail reports the missing source; no hook or native styles are applied in
                // that case.
                Trace.Fail("AcclWindowBase.OnSourceInitialized - _hwndSource is null");
            }
            else
            {
                this.HwndSource.AddHook(this.WndProcHook);
                // Style properties set before this point were ignored by OnWindowStyleChanged, so
                // they are all applied now.
                this.UpdateWindowStyle(this.HwndSource.Handle);
            }

            base.OnSourceInitialized(e);
        }

        /// <summary>
        /// Sets the theme to use based on the current theme name.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Argument passed with the event.</param>
        protected virtual void SetStyle(object sender, SkinChangedEventArgs e)
        {
            Debug.Assert(this.DefaultStyleKey != null, "DefaultStyleKey is null");
            // DefaultStyleKey must be set before construction finishes because this runs from the
            // constructor.
            this.SetResourceReference(StyleProperty, this.DefaultStyleKey);

            // Raw style changes on a custom chrome lose the ability to move the window via the titlebar.
            this.ConfigureCustomXAML();
        }

        /// <summary>
        /// Enables dragging the window when this is a CustomChrome.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Parameters are being validated but there's a bug between CodeContracts and CodeAnalysis that generates a false CA1062 warning.")]
        protected virtual void WindowMouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            // Clicks bubbling up from child elements are ignored because Source must be the window
            // itself.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Custom chrome needs a way to just move the window without having to template the title bar.
            if (e.Source == this && !this.HasTitleBar && e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Allows dragging the window from the title bar.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Even data for the event</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Parameters are being validated but there's a bug between CodeContracts and CodeAnalysis that generates a false CA1062 warning.")]
        protected virtual void TitleBarMouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Handles the window messaginging
        /// </summary>
        /// <param name="hwnd">A handle to the window.</param>
        /// <param name="msg">The message.</param>
        /// <param name="wParam">Specific information about the message.</param>
        /// <param name="lParam">Specific information about the message.</param>
        /// <param name="handled">Whether the message has been handled.</param>
        /// <returns>A return code.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "4#")]
        protected virtual IntPtr WndProcHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // If HasHelpButton, this is here to disable it for SC_CONTEXTHELP because we are creating our own Help Button. 
            if (msg == NativeMethods.WMSYSCOMMAND && wParam.ToInt32() == NativeMethods.SCCONTEXTHELP)
            {
                this.OnHelpButtonClicked(EventArgs.Empty);
                handled = true;
            }

            // Open Help instead of the system message processing
            if (msg == NativeMethods.WMKEYDOWN && wParam.ToInt32() == NativeMethods.VKF1)
            {
                this.OnHelpButtonClicked(EventArgs.Empty);
                handled = true;
            }

            // The return value is zero for every message; only the handled flag changes routing.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Called when HelpId is changed.
        /// </summary>
        protected virtual void OnUpdateHelpTopicId()
        {
            // Intentionally left empty.
        }

        /// <summary>
        /// Finds specified template child and wires it's events if window has the CustomChrome.
        /// </summary>
        private void ConfigureCustomXAML()
        {
            // Runs from the constructor, OnApplyTemplate and every skin change, so wiring must be
            // repeatable.
            if (this.HasCustomChrome)
            {
                // Get the template child for the title bar, if there is one.
                if (this.Template == null)
                {
                    // The template can be null during construction; the later OnApplyTemplate call
                    // wires the parts then.
                    return;
                }

                // Wire up the events from the custom chrome XAML.
                this.TitleBar = this.Template.FindName("TitleBar", this) as Border;
                if (this.TitleBar != null)
                {
                    // Removing before adding keeps repeated calls from attaching the same handler
                    // twice.
                    this.TitleBar.MouseLeftButtonDown -= this.TitleBarMouseLeftButtonDown;
                    this.TitleBar.MouseLeftButtonDown += this.TitleBarMouseLeftButtonDown;
                }

                this.MouseLeftButtonDown -= this.WindowMouseLeftButtonDown;
                this.MouseLeftButtonDown += this.WindowMouseLeftButtonDown;

                // Each part is optional; a template without a part of that name simply leaves the
                // property null.
                this.CloseButton = this.Template.FindName("CloseButton", this) as Button;
                if (this.CloseButton != null)
                {
                    this.CloseButton.Click -= this.CloseButton_Click;
                    this.CloseButton.Click += this.CloseButton_Click;
                }

                this.HelpButton = this.Template.FindName("HelpButton", this) as Button;
                if (this.HelpButton != null)
                {
                    this.HelpButton.Click -= this.HelpButton_Click;
                    this.HelpButton.Click += this.HelpButton_Click;
                }
            }
        }

        /// <summary>
        /// Called when the Windows Style changes and this updates the IsMaximized and IsMinimized buttons
        /// </summary>
        /// <param name="obj">The dependency object</param>
        /// <param name="args">The event argument</param>
        private static void OnWindowStyleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var window = (AcclWindowBase)obj;
            // Before the window has a native handle, changes are only stored and applied later in
            // OnSourceInitialized.
            var hwndSource = window.HwndSource;

            // Ignore the change if the window has not been source initialized.
            if (hwndSource != null)
            {
                window.UpdateWindowStyle(hwndSource.Handle);
            }
        }

        /// <summary>
        /// Updates the window style based on min, max, hasDialogFrame and HasHelpButton properties
        /// </summary>
        /// <param name="hwnd">The handler for the window</param>
        private void UpdateWindowStyle(IntPtr hwnd)
        {
            // Read-modify-write keeps every other style bit as it was and toggles only the managed
            // boxes.
            int style = NativeMethods.GetWindowLong(hwnd, NativeMethods.GWL_STYLE);
            if (this.HasMaximizeButton)
            {
                style |= NativeMethods.WS_MAXIMIZEBOX;
            }
            else
            {
                style &= ~NativeMethods.WS_MAXIMIZEBOX;
            }

            if (this.HasMinimizeButton)
            {
                style |= NativeMethods.WS_MINIMIZEBOX;
            }
            else
            {
                style &= ~NativeMethods.WS_MINIMIZEBOX;
            }

            int returnValue = NativeMethods.SetWindowLong(hwnd, NativeMethods.GWL_STYLE, style);

            // A zero return may mean failure or a previous style of zero; it is only traced, never
            // thrown.
            if (returnValue == 0)
            {
                Trace.WriteLine("DialogWindowBase.UpdateWindowStyle SetWindowLong returned " + returnValue);
            }

            // The extended style is a separate native value with its own read and write.
            style = NativeMethods.GetWindowLong(hwnd, NativeMethods.GWL_EXSTYLE);
            if (this.HasDialogFrame)
            {
                style |= NativeMethods.WS_EX_DLGMODALFRAME;
            }
            else
            {
                style &= ~NativeMethods.WS_EX_DLGMODALFRAME;
            }

            if (this.HasHelpButton)
            {
                style |= NativeMethods.WS_EX_CONTEXTHELP;
            }
            else
            {
                style &= ~NativeMethods.WS_EX_CONTEXTHELP;
            }

            returnValue = NativeMethods.SetWindowLong(hwnd, NativeMethods.GWL_EXSTYLE, style);

            if (returnValue == 0)
            {
                Trace.WriteLine("DialogWindowBase.UpdateWindowStyle SetWindowLong returned " + returnValue);
            }

            // Sending null icons for both the big and small slots removes the system menu icon;
            // when the flag is true nothing is sent, so a removed icon is not restored.
            if (!this.HasSysMenuIcon)
            {
                const uint Message = NativeMethods.WM_SETICON;
                const int IconBig = 1;
                const int IconSmall = 0;
                NativeMethods.SendMessage(hwnd, Message, new IntPtr(IconBig), IntPtr.Zero);
                NativeMethods.SendMessage(hwnd, Message, new IntPtr(IconSmall), IntPtr.Zero);
            }
        }

        /// <summary>
        /// Closes the dialog when the X is clicked when this is a custom chrome.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Even data for the event</param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // The button only raises the event; closing the window is left to handlers.
            this.OnCloseButtonClicked(EventArgs.Empty);
        }

        /// <summary>
        /// Invokes the help subsystem
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Even data for the event</param>
        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            this.OnHelpButtonClicked(EventArgs.Empty);
        }
        #endregion Methods
    }
}
