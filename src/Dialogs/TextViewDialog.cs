/*
 * View model that shows a caption and a block of text in its own TextViewWindow, bound through
 * DataContext when ShowModal runs. UIElements gives callers the window and its text box for direct
 * changes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Agilent.Ccl.Wsl.UI.Dialogs
{
    public class TextViewDialog : ViewModelBase
    {
        private string _caption;
        private string _text;
        private TextViewWindow _view;

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "CA doesn't understand CodeContracts yet.")]
        public TextViewDialog(string text, string caption)
        {
            // Only null is rejected. Empty strings are accepted for either value.
            if (text == null)
                throw new ArgumentNullException("text");
            if (caption == null)
                throw new ArgumentNullException("caption");

            _text = text;
            _caption = caption;
            // One window per dialog object. A closed WPF window can't be shown again, so ShowModal
            // works once per instance.
            _view = new TextViewWindow();
            UIElements = new TextViewUIElements(this);
        }

        public string Caption
        {
            get { return _caption; }
            set { SetProperty(ref _caption, value, () => Caption); }
        }
        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value, () => Text); }
        }
        public TextViewUIElements UIElements { get; private set; }

        /// <summary>
        /// Sets the owner and DataContext on each call, then blocks in ShowDialog until the window
        /// closes.
        /// </summary>
        public void ShowModal(Window owner)
        {
            _view.Owner = owner;
            _view.DataContext = this;
            _view.ShowDialog();
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public class TextViewUIElements
        {
            /// <summary>
            /// The getters read the parent's window on each call.
            /// </summary>
            private TextViewDialog _parent;

            internal TextViewUIElements(TextViewDialog parent)
            {
                _parent = parent;
            }

            public Window Window
            {
                get { return _parent._view; }
            }
            public TextBox TextBox
            {
                get { return _parent._view._textBox; }
            }
        }
    }
}
