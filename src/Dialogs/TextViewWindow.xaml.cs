using System.Windows;

namespace Agilent.Ccl.Wsl.UI.Dialogs
{
  /// <summary>
  /// A window for viewing large amounts of text.
  /// </summary>
  internal partial class TextViewWindow : AcclDialog
  {
    /// <summary>
    /// Initializes a new instance of the TextViewWindow class.
    /// </summary>
    public TextViewWindow()
    {
      // Builds the dock panel, text box and close button declared in the XAML.
      InitializeComponent();
    }

    private void _closeButton_Click(object sender, RoutedEventArgs e)
    {
      // Closing from the button ends the dialog the same way as closing from the title bar.
      Close();
    }
  }
}
