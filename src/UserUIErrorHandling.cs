using System.Diagnostics;
using System.Windows;

namespace Agilent.Ccl.Wsl.UI
{
    static class UserUIErrorHandling
    {
        /// <summary>
        ///     show an interactive error message
        /// </summary>
        /// <param name="message">the message to show</param>
        /// <returns><see langword="true" /> if the user wants the program to continue</returns>
        public static bool ProceedRequested(string message) {
			// Traced before the dialog so the message is recorded even when the user chooses to
			// abort.
			Trace.WriteLine(message);
            MessageBoxResult result = MessageBox.Show(
                message + "\n\nYes = continue using the application even though the UI style & colors have experienced an error\n\nNo = abort the program\n\nCancel = continue using the application but attempt to revert to the previous UI style & colors state",
                "UI update failed",
                MessageBoxButton.YesNoCancel);
			switch(result) {
				case MessageBoxResult.Yes:
					return true;
				case MessageBoxResult.No:
					// Aborting is done by throwing; a caller that catches this exception keeps the
					// program running.
					throw new System.InvalidOperationException(message);
				case MessageBoxResult.Cancel:
                // Closing the dialog also yields Cancel, so dismissing it means revert.
                default:
					return false;
			}
        }
    }
}
