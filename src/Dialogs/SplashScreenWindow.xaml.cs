using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Agilent.Ccl.Wsl.UI.Dialogs
{
  /// <summary>
  /// Interaction logic for SplashScreenWindow.xaml
  /// </summary>
  internal partial class SplashScreenWindow : Window
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SplashScreenWindow"/> class.
    /// for the specified options.
    /// </summary>
    public SplashScreenWindow(SplashScreenCreationOptions creationOptions)
    {
      InitializeComponent();

      // A title visibility given in the options becomes the view model's value once the view
      // model is attached, so the bound title line shows it.
      if (creationOptions != null && creationOptions.AgilentTitleVisibility.HasValue)
      {
        DataContextChanged += (sender, e) =>
        {
          var splashScreen = e.NewValue as ISplashScreen;
          if (splashScreen != null)
          {
            splashScreen.AgilentTitleVisibility = creationOptions.AgilentTitleVisibility.Value;
          }
        };
      }
    }

    private void StatusWindow_TextChanged(object sender, TextChangedEventArgs e)
    {
      // Scroll the status window dynamically to display the most recent entries
      var viewModel = DataContext as SplashScreenWindowViewModel;
      // The DataContext may be unset or of another type, in which case the text change is ignored
      // and no scrolling happens.
      if (viewModel != null)
      {
        viewModel.ScrollStatusWindow();
      }
    }

    /// <summary>
    /// Calls to this method are removed by the compiler in builds without the DEBUG symbol, so it
    /// must stay void and its callers must not rely on its effects.
    /// </summary>
    [Conditional("DEBUG")]
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    private void DisplayDebugGridLines()
    {
    }

    private void ProductName_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
    }
  }
}
