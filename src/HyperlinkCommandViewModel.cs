namespace Agilent.Ccl.Wsl.UI
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;

    // The executable criterion for a Hyperlink is merely that the URI points to something.
    // The ultimate criterion of executablity can only be determined when the URI is resolved,
    // and we can't make such a determination at construction time.  Hence, we can use
    // a DelegateCommand here.

    public class HyperlinkCommandViewModel : CommandViewModel
    {
        /// <summary>
        /// NavigateUri is never assigned in the shown constructor; it stays null unless a derived
        /// class sets it through the protected setter.
        /// </summary>
        public HyperlinkCommandViewModel(string displayName, Uri navigateUri)
            : this(displayName, null, navigateUri)
        {
            ValidateConstructorArguments(displayName, navigateUri);
        }

        /// <summary>
        /// The command opens navigateUri through Navigate; NavigateUri is not assigned here either.
        /// </summary>
        public HyperlinkCommandViewModel(string displayName, string toolTip, Uri navigateUri)
            : base(displayName, toolTip, new DelegateCommand<object>(parameter => Navigate(navigateUri)))
        {
            ValidateConstructorArguments(displayName, navigateUri);
        }

        /// <summary>
        /// This method ensures arguments passed during construction are non-null.
        /// Please note that the ordering of arguments are explicitly checked rather than
        /// checking all arguments at once so we can provice useful exception
        /// information to the caller.
        /// </summary>
        private static void ValidateConstructorArguments(string displayName, Uri navigateUri)
        {
            if (displayName == null)
            {
                throw new ArgumentNullException("displayName");
            }
            if (navigateUri == null)
            {
                throw new ArgumentNullException("navigateUri");
            }
        }

        /// <summary>
        /// The underlying URI that will be navigated when this hyperlink is clicked.
        /// </summary>
        public Uri NavigateUri { get; protected set; }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Any failure to start the process is not worthy of crashing the process.")]
        internal static void Navigate(Uri navigateUri) 
        {
            try
            {
                var osVersion = Environment.OSVersion;
                // Major version 6 and above covers Vista and later; older systems launch Internet
                // Explorer by name instead of through the shell.
                if (osVersion.Version.Major >= 6)
                {
                    // Launch the URI through the shell.
                    var startInfo = new ProcessStartInfo
                    {
                        UseShellExecute = true,
                        FileName = navigateUri.ToString()
                    };
                    // With UseShellExecute the URI is opened by whatever handler the system
                    // registers for its scheme, usually the default browser.
                    Process.Start(startInfo);
                }
                else
                {
                    // Be explicit about launching IExplore.exe rather than using the shell to launch the URI.
                    Process.Start("IExplore.exe", navigateUri.ToString());
                }
            }
            catch (Exception ex)
            {
                // if we failed to open the URI through the shell, launch a new Internet Explorer process
                // directly instead.
                var message = string.Format("Failed to launch URL {0} - error: {1}", navigateUri, ex);
                Trace.WriteLine(message);
                // This launch sits outside the try, so if it also fails the exception reaches the
                // caller.
                Process.Start("IExplore.exe", navigateUri.ToString());
            }
        }
    }
}
