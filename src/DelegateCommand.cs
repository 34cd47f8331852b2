using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace Agilent.Ccl.Wsl.UI
{
    /// <summary>
    /// Defines a command component that delegates the command logic to configurable delegates defined at construction.
    /// </summary>
    /// <typeparam name="T">Type used as the  command parameter.</typeparam>
    /// <remarks>
    /// Uses the weak event handler pattern for binding command control's CanExecute state; 
    /// to associate this command with a control event (such as Button.Click) please use a CommandReference.
    /// </remarks>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> executeMethod;
        private readonly Func<T, bool> canExecuteMethod;
        private List<WeakReference> _canExecuteChangedHandlers;

        /// <summary>
        /// Initializes an instance of the DelegateCommand class.
        /// </summary>
        /// <param name="executeMethod">Delegate to execute when Execute is called.</param>
        /// <exception cref="ArgumentNullException">If the execute argument is null.</exception>
        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, null)
        {
            if (executeMethod == null)
            {
                throw new ArgumentNullException("executeMethod", Properties.Resources.DelegateCommandDelegatesCannotBeNull);
            }
        }

        /// <summary>
        /// Constructor allowing both Execute and CanExecute methods to be registered.
        /// </summary>
        /// <param name="executeMethod">Delegate to execute when Execute is called.</param>
        /// <param name="canExecuteMethod">Delegate to execute when CanExecute is called.</param>
        /// <exception cref="ArgumentNullException">If both delegates are null.</exception>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            // Throws only when both delegates are null. A command with only canExecuteMethod is
            // allowed, and Execute is then a no-op.
            if ((executeMethod == null) && (canExecuteMethod == null))
            {
                throw new ArgumentNullException("executeMethod", Properties.Resources.DelegateCommandDelegatesCannotBeNull);
            }

            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;
        }

        bool ICommand.CanExecute(object parameter)
        {
            // The cast throws NullReferenceException for a null parameter when T is a value type,
            // and InvalidCastException for a parameter of another type.
            return CanExecute((T)parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers are held through weak references, so subscribing controls can be collected
            // without unsubscribing.
            add { WeakEventHandlerManager.AddWeakReferenceHandler(ref _canExecuteChangedHandlers, value, 2); }
            remove { WeakEventHandlerManager.RemoveWeakReferenceHandler(_canExecuteChangedHandlers, value); }
        }

        /// <summary>
        /// Execute the delegate registered that has been registered on construction
        /// </summary>
        /// <param name="parameter"></param>
        void ICommand.Execute(object parameter)
        {
            Execute((T)parameter);
        }

        protected virtual void OnCanExecuteChanged()
        {
            WeakEventHandlerManager.CallWeakReferenceHandlers(this, _canExecuteChangedHandlers);
        }

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void RaiseCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }

        /// <summary>
        /// Determines if the execute method can run. (if not registered, defaults to true).
        /// </summary>
        /// <param name="parameter">Parameters to pass to the GetCanExecute delegate method.</param>
        /// <returns>Returns true if can run or the delegate isn't registered, otherwise returns false.</returns>
        public bool CanExecute(T parameter)
        {
            // With no predicate, the command can always execute.
            if (canExecuteMethod == null)
            {
                return true;
            }

            return canExecuteMethod(parameter);
        }

        /// <summary>
        /// Executes the delegate registered on construction.
        /// </summary>
        /// <param name="parameter">Parameters to pass to the delegate method.</param>
        public void Execute(T parameter)
        {
            // With no execute delegate, nothing runs.
            if (executeMethod == null)
            {
                return;
            }

            executeMethod(parameter);
        }
    }
}
