/*
 * View model behind a splash screen window, tied to the dispatcher of the thread that constructs
 * it. The constructor captures that dispatcher, creates the content object on it and sets
 * defaults. CreateSplashScreenWindow must run before ShowSplashScreen, and both marshal onto that
 * same dispatcher. Status text is set with SetStatusMessage or grown with AppendStatusMessage, and
 * subscribing to CancelRequested reveals the cancel button. CloseSplashScreen either fades the
 * window out and then disposes, or disposes at once. Dispose closes the window, shuts the
 * dispatcher down and leaves Dispatcher null.
 */
using Agilent.Ccl.Wsl.Properties;
using Agilent.Ccl.Wsl.UI.Dialogs;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Agilent.Ccl.Wsl.UI
{
    internal class SplashScreenWindowViewModel : ViewModelBase, ISplashScreen, IDisposable
    {
        #region ISplashScreen implementation

        /// <summary>
        /// Hyperlink
        /// </summary>
        public HyperlinkCommandViewModel HyperlinkNavigateRequestedCommand => _hyperlinkNavigateRequestedCommand;

        /// <summary>
        /// The Cancel Command 
        /// </summary>
        public ICommand CancelRequestedCommand
        {
            get
            {
                // A new command is built on each read. Executing it first closes the window
                // without a fade. Because Invoke is synchronous, Dispose has finished before each
                // CancelRequested handler is then called in turn, with this as sender and null
                // arguments.
                return new DelegateCommand<object>((_) => 
                {
                    CloseSplashScreen(false);
                    foreach(var del in _cancelrequested.GetInvocationList())
                    {
                        var singlecast = (EventHandler)del;
                        singlecast.Invoke(this, null);
                    }
                });
            }
        }

        /// <summary>
        /// Update the status message of the splash screen
        /// </summary>
        public string StatusMessage
        {
            get { return statusmessage;  }
            set
            {
                SetProperty(ref statusmessage, value, () => StatusMessage);
            }
        }
        /// <summary>
        /// The setter raises no change itself; the CancelRequested add and remove accessors raise
        /// "CancelButtonVisibility" explicitly.
        /// </summary>
        public Visibility CancelButtonVisibility { set; get; }

        /// <summary>
        /// Holds the constructing thread's dispatcher until Dispose clears it. All window work in
        /// this class runs through it.
        /// </summary>
        public Dispatcher Dispatcher { set; get; }

        public object Content
        {
            get { return content; }
            set
            {
                SetProperty(ref content, value, () => Content);
            }
        }
        #endregion

        #region Parameters
        /// <summary>
        /// These are the values bindings see until a caller sets the matching property. The product
        /// id starts null.
        /// </summary>
        private Brush? _agilenttitlefontcolor = Brushes.Black;
        private string? _productname = "Product Name";
        private Brush? _productnamefontcolor = new SolidColorBrush(Color.FromArgb(255, 144, 114, 5));
        private string? _productid = null;
        private Brush? _productidfontcolor = Brushes.Black;
        private string? _copyrightdate = string.Empty;
        private string? _additionalproductinfo = string.Empty;
        private Brush? _additionalproductinfofontcolor = Brushes.Black;
        private Uri? _producturl;
        private Brush? _producturlfontcolor = Brushes.Black;
        private Brush? _producturlhoverfontcolor = Brushes.Blue;
        #endregion

        private string statusmessage = string.Empty;
        private HyperlinkCommandViewModel _hyperlinkNavigateRequestedCommand;
        private object content;
        /// <summary>
        /// Null until CreateSplashScreenWindow runs, and again after Dispose.
        /// </summary>
        private SplashScreenWindow splashScreenWindow;

        public SplashScreenWindowViewModel(Type contentType, string productName, string copyrightDate)
        {
            // CurrentDispatcher returns the calling thread's dispatcher, creating one if needed.
            // It must be set before SetContentObject, which invokes on it.
            Dispatcher = Dispatcher.CurrentDispatcher;
            SetContentObject(contentType);
            _productname = productName;
            _copyrightdate = copyrightDate;
            // Set through the property so the default link gets its navigation command.
            ProductUrl = new Uri("http://www.agilent.com");
            // Stays collapsed until a CancelRequested handler is attached.
            CancelButtonVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Create the splash screen window on this thread
        /// </summary>
        /// <param name="creationOptions">Defines the type of isolation context for the splash screen window</param>
        public void CreateSplashScreenWindow(SplashScreenCreationOptions creationOptions)
        {
            // Invoke waits for the delegate, so the window exists when this returns. Creating the
            // window inside the delegate binds it to the dispatcher's thread.
            Dispatcher.Invoke(new Action(() =>
            {
                splashScreenWindow = new SplashScreenWindow(creationOptions);
                splashScreenWindow.DataContext = this;
            }));
        }

        protected void SetContentObject(Type contentType)
        {
            // contentType needs a public parameterless constructor. An exception thrown while
            // creating it comes back to the caller through Invoke.
            Dispatcher.Invoke(new Action<Type>((Type input) => 
            {
                Content = Activator.CreateInstance(input);
            }), contentType);
        }

        /// <summary>
        /// The window is closed while its dispatcher still runs, and only then does InvokeShutdown
        /// stop the dispatcher. The null checks make a second call do nothing.
        /// </summary>
        public void Dispose()
        {
            //Dispose objects
            content = null;

            if (splashScreenWindow != null)
            {
                splashScreenWindow.Close();
                splashScreenWindow = null;
            }

            //Release the dispatcher
            if (Dispatcher != null)
            {
                Dispatcher.InvokeShutdown();
                Dispatcher = null;
            }
        }

        /// <summary>
        /// Scrolls directly when the caller has access to both the window's and the status box's
        /// dispatcher. Otherwise it waits on the status box's dispatcher to do it.
        /// </summary>
        public void ScrollStatusWindow()
        {
            if (this.splashScreenWindow != null)
            {
                if (splashScreenWindow.Dispatcher != null
                    && splashScreenWindow.Dispatcher.CheckAccess()
                    && this.splashScreenWindow.StatusWindow != null
                    && this.splashScreenWindow.StatusWindow.Dispatcher != null
                    && this.splashScreenWindow.StatusWindow.Dispatcher.CheckAccess())
                {
                    this.splashScreenWindow.StatusWindow.ScrollToEnd();
                }
                else
                {
                    splashScreenWindow.StatusWindow.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        this.splashScreenWindow.StatusWindow.ScrollToEnd();
                    }));
                }
            }
        }

        /// <summary>
        /// This MUST be called on the creation thread
        /// </summary>
        public void ShowSplashScreen()
        {
            // Shows the window made by CreateSplashScreenWindow, which must have run first.
            Dispatcher.Invoke(new Action(() =>
            {
                splashScreenWindow.Show();
            }));
        }

        /// <summary>
        /// Close the splash screen window
        /// </summary>
        public void CloseSplashScreen(bool fadeout = true)
        {
            // A null Dispatcher means Dispose already ran, so only a trace warning is written.
            if (Dispatcher == null)
            {
                System.Diagnostics.Trace.WriteLine("WARNING: SplashScreen Dispatcher is null.");
                return;
            }
            // Begin starts a one-second opacity animation from 1.0 to 0.0 and returns at once.
            // Dispose follows when the fade completes, or at once without a fade.
            Dispatcher.Invoke(new Action(() =>
            {
                if (fadeout)
                {
                    Storyboard fadeStoryboard = new Storyboard();
                    DoubleAnimation fadeAnimation = new DoubleAnimation();
                    fadeAnimation.From = 1.0;
                    fadeAnimation.To = 0.0;
                    fadeAnimation.Duration = new Duration(TimeSpan.FromSeconds(1));
                    // The animation targets the window's Opacity directly, so it needs the window
                    // from CreateSplashScreenWindow.
                    Storyboard.SetTarget(fadeAnimation, splashScreenWindow);
                    Storyboard.SetTargetProperty(fadeAnimation, new PropertyPath(UIElement.OpacityProperty));

                    fadeStoryboard.Children.Add(fadeAnimation);
                    fadeStoryboard.Completed += (s, e) => this.Dispose();
                    fadeStoryboard.Begin();
                    return;
                }
                this.Dispose();
            }));
        }

        public void AppendStatusMessage(string message)
        {
            // Always prefixes a newline. Starting from empty, appending "A" gives "\nA", and
            // appending "B" next gives "\nA\nB".
            StatusMessage = StatusMessage + "\n" + message;
        }
        public void SetStatusMessage(string message)
        {
            StatusMessage = message;
        }

        #region Public Properties
        private double progressbarpercentage;
        public double ProgressBarPercentage
        {
            get { return progressbarpercentage; }
            set
            {
                if (progressbarpercentage == value) return;
                progressbarpercentage = value;
                OnPropertyChanged("ProgressBarPercentage");
            }
        }

        /// <summary>
        /// Backing delegate for CancelRequested. It is null when nobody is subscribed.
        /// </summary>
        private event EventHandler? _cancelrequested;
        /// <summary>
        /// Expose the buttonpressed event
        /// </summary>
        public event EventHandler? CancelRequested
        {
            add
            {
                _cancelrequested += value;
                CancelButtonVisibility = Visibility.Visible;
                OnPropertyChanged("CancelButtonVisibility");
            }
            remove
            {
                // The button hides only when no handler is left. With two subscribed, removing one
                // keeps it visible, while removing both leaves the delegate null and collapses the
                // button.
                _cancelrequested -= value;
                if (_cancelrequested == null || _cancelrequested.GetInvocationList().Length == 0)
                {
                    CancelButtonVisibility = Visibility.Collapsed;
                    OnPropertyChanged("CancelButtonVisibility");
                }
            }
        }
        public string CopyrightDate
        {
            set
            {
                // The constructor writes _copyrightdate directly, so the initial date raises no
                // change.
                if (CopyrightDate == value) return;
                _copyrightdate = value;
                OnPropertyChanged("CopyrightDate");
            }
            get { return _copyrightdate; }
        }
        public Brush? AgilentTitleFontColor
        {
            set
            {
                if (_agilenttitlefontcolor == value) return;
                _agilenttitlefontcolor = value;
                OnPropertyChanged("AgilentTitleFontColor");
            }
            get { return _agilenttitlefontcolor; }
        }
        public Visibility AgilentTitleVisibility
        {
            set
            {
                if (_agilenttitlevisibility == value) return;
                _agilenttitlevisibility = value;
                OnPropertyChanged("AgilentTitleVisibility");
            }
            get { return _agilenttitlevisibility; }
        }
        /// <summary>
        /// No initializer, so this starts at Visibility.Visible, the enum's zero value.
        /// </summary>
        private Visibility _agilenttitlevisibility;

        public string? ProductName
        {
            set
            {
                if (_productname == value) return;
                _productname = value;
                OnPropertyChanged("ProductName");
            }
            get { return _productname; }
        }

        public Brush? ProductNameFontColor
        {
            set
            {
                if (_productnamefontcolor == value) return;
                _productnamefontcolor = value;
                OnPropertyChanged("ProductNameFontColor");
            }
            get { return _productnamefontcolor; }
        }

        public string? ProductId
        {
            set
            {
                if (_productid == value) return;
                _productid = value;
                OnPropertyChanged("ProductId");
            }
            get { return _productid; }
        }

        public Brush? ProductIdFontColor
        {
            set
            {
                if (_productidfontcolor == value) return;
                _productidfontcolor = value;
                OnPropertyChanged("ProductIdFontColor");
            }
            get { return _productidfontcolor; }
        }

        public string? AdditionalProductInfo
        {
            set
            {
                if (_additionalproductinfo == value) return;
                _additionalproductinfo = value;
                OnPropertyChanged("AdditionalProductInfo");
            }
            get { return _additionalproductinfo; }
        }

        public Brush? AdditionalProductInfoFontColor
        {
            set
            {
                if (_additionalproductinfofontcolor == value) return;
                _additionalproductinfofontcolor = value;
                OnPropertyChanged("AdditionalProductInfoFontColor");
            }
            get { return _additionalproductinfofontcolor; }
        }

        public Uri? ProductUrl
        {
            set
            {
                // Null or an empty original string is ignored, and the current link and command
                // stay in place.
                if ((value == null) || String.IsNullOrEmpty(value.OriginalString))
                {
                    return;
                }
                // Uri's == compares values, so a newly built but equal Uri is skipped too.
                if (_producturl == value) return;
                _producturl = value;
                string displayname = _producturl.ToString().Replace("http://", "");
                // A fresh command is built on each change, and both properties are announced so
                // bindings pick up the new text and target.
                _hyperlinkNavigateRequestedCommand = new HyperlinkCommandViewModel(displayname, _producturl);
                OnPropertyChanged("ProductUrl");
                OnPropertyChanged("HyperlinkNavigateRequestedCommand");
            }
            get { return _producturl; }
        }

        public Brush? ProductUrlFontColor
        {
            set
            {
                if (_producturlfontcolor == value) return;
                _producturlfontcolor = value;
                OnPropertyChanged("ProductUrlFontColor");
            }
            get { return _producturlfontcolor; }
        }

        public Brush? ProductUrlHoverFontColor
        {
            set
            {
                if (_producturlhoverfontcolor == value) return;
                _producturlhoverfontcolor = value;
                OnPropertyChanged("ProductUrlHoverFontColor");
            }
            get { return _producturlhoverfontcolor; }
        }
        #endregion
    }
}
