/*
 * Code-behind for the module list window: it builds the XAML-defined content and closes the window
 * when its close button is clicked.
 */
using System.Windows;

namespace Agilent.Ccl.Wsl.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for ModuleVersionInfoWindow.xaml
    /// </summary>
    internal partial class ModuleVersionInfoWindow : AcclDialog
    {
        public ModuleVersionInfoWindow()
        {
            InitializeComponent();
        }

        private void _closeButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
