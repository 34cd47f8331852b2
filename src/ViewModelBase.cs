namespace Agilent.Ccl.Wsl.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;

    /// <summary>
    /// Base class for the view models of this library: a display name and property change
    /// notification.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the name shown for this view model.
        /// </summary>
        public virtual string DisplayName { get; protected set; }

        /// <summary>
        /// Raises PropertyChanged for the named property.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanged for the property the expression names, e.g. () => Name.
        /// </summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            OnPropertyChanged(((MemberExpression)propertyExpression.Body).Member.Name);
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged when it differs from the field.
        /// </summary>
        /// <returns><c>true</c> if the value changed.</returns>
        protected bool SetProperty<T>(ref T field, T value, Expression<Func<T>> propertyExpression)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyExpression);
            return true;
        }

        /// <summary>
        /// Stores the coerced value and raises PropertyChanged when it differs from the field.
        /// </summary>
        /// <returns><c>true</c> if the value changed.</returns>
        protected bool SetProperty<T>(ref T field, T value, Func<T, T> coerce, Expression<Func<T>> propertyExpression)
        {
            return SetProperty(ref field, coerce(value), propertyExpression);
        }
    }
}
