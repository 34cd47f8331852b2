using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;

namespace Agilent.Ccl.Wsl.UI.Converters
{
    /// <summary>
    ///     The AcclBackgroundConverter is a specialized Converter meant for use in changing the
    ///     background of list view items in such a way as to give them an alternating backgroundColor
    ///     with minimal additional code.
    /// </summary>
    /// <seealso cref="IValueConverter" />
    public sealed class AcclBackgroundConverter : IValueConverter
    {
        /// <summary>
        ///     The "even" background brush.
        /// </summary>
        private Brush _evenRowBrush;

        /// <summary>
        ///     The "odd" background brush.
        /// </summary>
        private Brush _oddRowBrush;

        /// <summary>
        ///     Indicates if the converter is initialized
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        ///     Initializes the brushes used to color the background of the list.<para/>
        /// </summary>
        private void InitializeBrushes()
        {
            // The brushes are looked up in application resources once, on the first conversion,
            // and then kept. Resources swapped later, for example by a skin change, are not picked
            // up by this converter instance. If the key is missing or is not a Brush, a fixed
            // system brush is used instead. TryFindResource does not throw on a missing key.
            _evenRowBrush = Application.Current.TryFindResource("ListViewItem.Static.Background") as Brush ?? Brushes.LightGray;
            _oddRowBrush = Application.Current.TryFindResource("ListViewItem.Static.Background2") as Brush ?? Brushes.Gray;
            // This is set only after both brushes are assigned, so a conversion never sees one
            // brush resolved and the other still null.
            _isInitialized = true;
        }

        /// <summary>
        ///     Converts the bound list item into the background brush the binding
        ///     will set on it.
        /// </summary>
        /// <param name="value">The list item.</param>
        /// <param name="targetType">The target of the converted value.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        ///     A brush that should be the list item's background.
        /// </returns>
        /// <exception cref="InvalidCastException">
        ///     An invalid cast signifies that the binding source is
        ///     not of the type expected. This is fatal. The fix is to change the class
        ///     that is being bound to.
        /// </exception>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Check if we need to initialize
            if (!_isInitialized)
                InitializeBrushes();

            // The binding is expected to pass the container itself, typically through
            // RelativeSource Self. Any other non-null type throws InvalidCastException here. A
            // null value casts fine and falls through to the even brush.
            var item = (ListBoxItem)value;

            // Default return.
            if (item == null)
                return _evenRowBrush;

            // Cast to item container to listboxItem, then query location.
            var listView = (ListBox)ItemsControl.ItemsControlFromItemContainer(item);
            // A container that has been detached from its ListBox, for example during recycling or
            // removal, has no owner. It gets the even brush.
            if (listView != null)
            {
                // Get the item's index.
                var index = listView.ItemContainerGenerator.IndexFromContainer(item);
                // Rows are counted from zero, so the first row uses the even brush and row 3 uses
                // the odd brush. IndexFromContainer returns -1 for a container it does not know,
                // and -1 % 2 is -1, so such a row gets the odd brush. The converter runs only when
                // the binding re-evaluates, so inserting rows does not recolour the rows below
                // unless their bindings refresh.
                return index%2 != 0
                    ? _oddRowBrush
                    : _evenRowBrush;
            }

            // Default return.
            return _evenRowBrush;
        }

        /// <summary>
        /// Modifies the target data before passing it to the source object.  This method is called only in TwoWay bindings.
        /// </summary>
        /// <param name="value">The target data being passed to the source.</param>
        /// <param name="targetType">The <see cref="T:System.Type"/> of data expected by the source object.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion.</param>
        /// <returns>
        /// The value to be passed to the source object.
        /// </returns>
        /// <exception cref="NotSupportedException"/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This converter is one-way only. A TwoWay binding that pushes a value back throws
            // here.
            throw new NotSupportedException();
        }
    }
}
