using System;
using System.Windows;

namespace Agilent.Ccl.Wsl.UI.Dialogs
{
    /// <summary>
    /// Allows specifying aspects of the splash screen top level window.
    /// </summary>
    public class SplashScreenCreationOptions
    {
        /// <summary>
        /// Gets or sets the agilent title visibility.
        /// </summary>
        /// <value>
        /// The agilent title visibility.
        /// </value>
        public Nullable<Visibility> AgilentTitleVisibility { get; set; }
    }
}
