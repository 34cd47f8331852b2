/*
 * Declares the members a splash screen implementation exposes: settable text, URI and brush
 * properties for what it displays, methods to show and close it, a progress value, two status
 * message methods and a cancellation event. Because it extends IDisposable, whoever creates an
 * implementation also owns its disposal.
 */
namespace Agilent.Ccl.Wsl.UI.Dialogs
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Defines the properties and methods that are used to show and path the Splash screen.
    /// </summary>
    public interface ISplashScreen : IDisposable
    {
        Brush AgilentTitleFontColor { get; set; }

        Visibility AgilentTitleVisibility { get; set; }

        string ProductName { get; set; }

        Brush ProductNameFontColor { get; set; }

        string ProductId { get; set; }

        Brush ProductIdFontColor { get; set; }

        string AdditionalProductInfo { get; set; }

        Brush AdditionalProductInfoFontColor { get; set; }

        Uri ProductUrl { get; set; }

        Brush ProductUrlFontColor { get; set; }

        Brush ProductUrlHoverFontColor { get; set; }

        void CloseSplashScreen(bool fadeout);

        void ShowSplashScreen();

        /// <summary>
        /// The interface fixes no range for this value, so each implementation defines what it
        /// accepts.
        /// </summary>
        double ProgressBarPercentage { get; set; }

        event EventHandler CancelRequested;
        void SetStatusMessage(string message);
        void AppendStatusMessage(string message);


        string CopyrightDate { get; set; }
    }
}
