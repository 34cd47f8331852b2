/*
 * Code-behind for an about dialog whose optional text blocks and options panel start collapsed.
 * Two dependency properties hold the colors of a background gradient and trigger a re-render when
 * changed. Once the options list box has generated its item containers, the code records the
 * height of one item and the thickness of the list box borders. Every later measure pass then uses
 * those values to cap the list at OptionsMaxLines rows. Pressing Space on a hyperlink runs its
 * command, and the close button closes the window.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Agilent.Ccl.Wsl.UI.Extensions;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Documents;

namespace Agilent.Ccl.Wsl.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for AboutBoxWindow.xaml
    /// </summary>
    internal partial class AboutBoxWindow : AcclDialog
    {
        /// <summary>
        /// AffectsRender makes a change to either color invalidate rendering, so a gradient bound
        /// to it redraws without any extra call.
        /// </summary>
        public static readonly DependencyProperty BackgroundInnerGradientProperty =
            DependencyProperty.Register("BackgroundInnerGradientColor",
                                         typeof(Color),
                                         typeof(AboutBoxWindow),
                                         new FrameworkPropertyMetadata(Color.FromArgb(255, 242, 249, 253), FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BackgroundOuterGradientProperty =
            DependencyProperty.Register("BackgroundOuterGradientColor",
                                         typeof(Color),
                                         typeof(AboutBoxWindow),
                                         new FrameworkPropertyMetadata(Color.FromArgb(255, 128, 194, 234), FrameworkPropertyMetadataOptions.AffectsRender));

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static AboutBoxWindow()
        {
            // Points the default style key at this type, so a theme style keyed on AboutBoxWindow
            // is used instead of the one for the base dialog.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AboutBoxWindow), new FrameworkPropertyMetadata(typeof(AboutBoxWindow)));
        }

        public AboutBoxWindow()
        {
            InitializeComponent();

            // These parts start hidden; the code that fills them is expected to make them visible
            // again.
            _subtitleTextBlock.Visibility = Visibility.Collapsed;
            _licenseTextBlock.Visibility = Visibility.Collapsed;
            _optionsStackPanel.Visibility = Visibility.Collapsed;
            _additionalInfoTextBlock.Visibility = Visibility.Collapsed;

            // Item heights can only be read after containers exist, so the measurement waits for
            // the generator to report that they are ready.
            this._optionsListBox.ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;
        }


        public Color BackgroundInnerGradientColor
        {
            get { return (Color)GetValue(BackgroundInnerGradientProperty); }
            set { SetValue(BackgroundInnerGradientProperty, value); }
        }

        public Color BackgroundOuterGradientColor
        {
            get { return (Color)GetValue(BackgroundOuterGradientProperty); }
            set { SetValue(BackgroundOuterGradientProperty, value); }
        }

        internal double OptionsListBoxItemHeight { get; private set; }

        internal double OptionsListBoxPadHeight { get; private set; }

        internal int OptionsMaxLines { get; set; }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Runs before the base measure so the limits computed from the recorded heights apply
            // in this same layout pass.
            SetOptionsListBoxMaxHeight();

            return base.MeasureOverride(availableSize);
        }

        private void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
        {
            if (this._optionsListBox.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                // Pad height is the list box's own top and bottom border plus that of the Border
                // at the root of its template. For example, 1+1 and 1+1 give 4.
                OptionsListBoxPadHeight = this._optionsListBox.BorderThickness.Top + this._optionsListBox.BorderThickness.Bottom;
                Border border = (VisualTreeHelper.GetChild(_optionsListBox, 0)) as Border;
                if (border != null)
                {
                    OptionsListBoxPadHeight = OptionsListBoxPadHeight + (border.BorderThickness.Top + border.BorderThickness.Bottom);
                }

                foreach (var container in this._optionsListBox.Items)
                {
                    ListBoxItem lbItem = (this._optionsListBox.ItemContainerGenerator.ContainerFromItem(container)) as ListBoxItem;
                    if (lbItem != null)
                    {
                        // Uses the DesiredSize of the first realized container as the height of
                        // every row, so the rows are assumed to be equal in height.
                        OptionsListBoxItemHeight = lbItem.DesiredSize.Height;
                        break;
                    }
                }

                // Unsubscribes after the first generation, so later regenerations do not change
                // the recorded heights.
                this._optionsListBox.ItemContainerGenerator.StatusChanged -= ItemContainerGenerator_StatusChanged;
            }
        }

        private void SetOptionsListBoxMaxHeight()
        {
            // Example: OptionsMaxLines 5 and an item height of 20 give 100 for the panel; adding a
            // pad of 4 gives 104 for the list box. Until an item has been measured, the item
            // height is 0, so calculatedHeight is 0.
            double calculatedHeight = this.OptionsMaxLines * this.OptionsListBoxItemHeight;
            double maxHeight = calculatedHeight + this.OptionsListBoxPadHeight;
            // A non-positive result removes the limit by setting PositiveInfinity instead of 0,
            // which would hide the list.
            this._optionsListBox.MaxHeight = (maxHeight > 0) ? maxHeight : Double.PositiveInfinity;

            VirtualizingStackPanel virtualizingStackPanel = this._optionsListBox.FindDescendant<VirtualizingStackPanel>();
            if (virtualizingStackPanel != null)
            {
                // Caps the items panel without the border pad, so the scrollable region shows
                // exactly OptionsMaxLines rows.
                virtualizingStackPanel.MaxHeight = (calculatedHeight > 0) ? calculatedHeight : Double.PositiveInfinity;
            }

            Grid gridPanel = this._optionsListBox.FindDescendant<Grid>();
            if (gridPanel != null)
            {
                gridPanel.MaxHeight = (calculatedHeight > 0) ? calculatedHeight : Double.PositiveInfinity;
            }
        }

        private void _closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Hyperlink_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Space without modifiers activates the hyperlink. Other keys pass through
            // unhandled.
            if (e.Key != Key.Space)
            {
                return;
            }

            if (e.KeyboardDevice.Modifiers != ModifierKeys.None)
            {
                return;
            }

            Hyperlink h = e.Source as Hyperlink;
            if (h == null)
            {
                // Logs the unexpected source type and leaves the event unhandled.
                Trace.WriteLine("Expected type HyperLink, got " + e.Source.GetType().FullName);
                return;
            }

            // Marks the event handled before running the command, so parent elements do not also
            // react to this Space press.
            e.Handled = true;

            h.Command.Execute(null);
        }

        private void _applicationImage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Because DisplayDebugGridLines is marked Conditional("DEBUG"), this call is dropped
            // unless the DEBUG symbol is defined.
            this.DisplayDebugGridLines(e);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [Conditional("DEBUG")]
        private void DisplayDebugGridLines(MouseButtonEventArgs e)
        {
        }
    }
}
