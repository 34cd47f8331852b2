namespace Agilent.Ccl.Wsl.UI
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// This class represents a view model that is backed by a concrete <see cref="ICommand"/>.
    /// </summary>
    public class CommandViewModel : ViewModelBase
    {
        private string _toolTipText;

        /// <summary>
        /// Initializes a new instance of <see cref="CommandViewModel"/> class.
        /// </summary>
        /// <param name="displayName">The name of the command.</param>
        /// <param name="command">The command that is executed when the view model is double clicked.</param>
        public CommandViewModel(string displayName, ICommand command)
            : this(displayName, null, command)
        {
            // This check runs again after the chained constructor has already done it; the result
            // does not change.
            ValidateConstructorArguments(displayName, command);
        }

        /// <summary>
        /// Initializes a new instance of <see cref="CommandViewModel"/> class.
        /// </summary>
        /// <param name="displayName">The name of the command.</param>
        /// <param name="toolTip">The tooltip that is displayed when the command is hovered over.</param>        
        /// <param name="command">The command that is executed when the view model is double clicked.</param>
        public CommandViewModel(string displayName, string toolTip, ICommand command)
        {
            ValidateConstructorArguments(displayName, command);
            
            DisplayName = displayName;
            // A whitespace-only tooltip is stored as null, so views can bind to null to mean no
            // tooltip.
            ToolTipText = string.IsNullOrWhiteSpace(toolTip) ? null : toolTip;
            Command = command;
        }

        private static void ValidateConstructorArguments(string displayName, ICommand command)
        {
            if (displayName == null)
            {
                throw new ArgumentNullException("displayName");
            }
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
        }

        /// <summary>
        /// Gets the backing command.
        /// </summary>
        public ICommand Command { get; private set; }

        /// <summary>
        /// The tooltip text.
        /// </summary>
        public string ToolTipText
        {
            get 
            { 
                return _toolTipText; 
            }

            set 
            { 
                // The coercion repeats the constructor rule, so a tooltip set later that is blank
                // also becomes null.
                SetProperty(ref _toolTipText, value, val => string.IsNullOrWhiteSpace(val) ? null : val, () => ToolTipText); 
            }
        }
    }
}
