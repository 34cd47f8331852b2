/*
 * Builds a small demo window that exercises the library as an application would. A splash screen
 * is shown and advanced while UXManager.Initialize() loads the skins, then closed. The window then
 * gets combo boxes bound to UXManager's skin and color scheme lists, one check box per ambient
 * skin, and buttons that open the library's dialogs modally over the main window. Each control
 * writes its choice straight back to UXManager in its event handler, so UXManager holds the only
 * shared state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Agilent.Ccl.Wsl.UI;
using Agilent.Ccl.Wsl.UI.Dialogs;

namespace Agilent.Ccl.Wsl.Example
{
    /// <summary>
    /// A short program that uses the library the way an application does.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF windows and controls must be created on a single-threaded apartment thread, so Main
        /// needs this attribute.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // Creates the Application before any window so that app.Run at the end has an
            // application to start.
            var app = new Application();

            // The splash screen is created, shown and updated before UXManager.Initialize() runs,
            // so it is visible while the skins load.
            var splash = SplashScreenClassFactory.CreateSplashScreen(typeof(TextBlock), "Example", "2026");
            splash.ShowSplashScreen();
            splash.SetStatusMessage("Loading skins");
            splash.ProgressBarPercentage = 50;
            UXManager.Initialize();
            splash.ProgressBarPercentage = 100;
            splash.CloseSplashScreen(true);

            // The StackPanel becomes the window's Content, so every control added to it below
            // appears in the window.
            var panel = new StackPanel { Margin = new Thickness(12) };
            var window = new AcclMainWindow { Title = "Example", Width = 360, Height = 400, Content = panel };

            // SelectedItem starts at the current UXManager.Skin, so the box opens on the active
            // skin.
            var skins = new ComboBox { ItemsSource = UXManager.SkinNames, SelectedItem = UXManager.Skin };
            // SelectedItem is cast to string because ItemsSource is SkinNames, so every item is a
            // skin name.
            skins.SelectionChanged += (s, e) => UXManager.Skin = (string)skins.SelectedItem;
            panel.Children.Add(new Label { Content = "Skin" });
            panel.Children.Add(skins);

            var colorSchemes = new ComboBox { ItemsSource = UXManager.ColorSchemeNames, SelectedItem = UXManager.ColorScheme };
            colorSchemes.SelectionChanged += (s, e) => UXManager.ColorScheme = (string)colorSchemes.SelectedItem;
            panel.Children.Add(new Label { Content = "Color scheme" });
            panel.Children.Add(colorSchemes);

            foreach (var name in UXManager.AmbientSkinNames)
            {
                // Each loop pass makes a new name and a new toggle, so each Click handler below
                // toggles only its own ambient skin.
                var toggle = new CheckBox { Content = name };
                // IsChecked is a nullable bool, and comparing it with true turns both null and
                // false into false.
                toggle.Click += (s, e) => UXManager.ToggleAmbientSkin(name, toggle.IsChecked == true);
                panel.Children.Add(toggle);
            }

            // The dialog is created inside the lambda, so each click builds a new dialog and shows
            // it modally with window as its owner.
            AddButton(panel, "About", () => new AboutBox("Example", "1.0", "2026", null).ShowModal(window));
            AddButton(panel, "Text view", () => new TextViewDialog("Text shown by the library's text view.", "Text view").ShowModal(window));
            AddButton(panel, "Module versions", () => new ModuleVersionInfoDialog("Example").ShowModal(window));

            // Shows the window and blocks until the application shuts down.
            app.Run(window);
        }

        /// <summary>
        /// Adds a button with a top margin of 6 that calls action on each click, so each button is
        /// spaced below the control before it.
        /// </summary>
        private static void AddButton(Panel panel, string text, Action action)
        {
            var button = new Button { Content = text, Margin = new Thickness(0, 6, 0, 0) };
            button.Click += (s, e) => action();
            panel.Children.Add(button);
        }
    }
}
