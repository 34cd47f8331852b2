using System;
using System.Globalization;

namespace Agilent.Ccl.Wsl.UI.Managers
{
    /// <summary>
    /// Singleton that holds the UI culture of the application and tells listeners, such as the
    /// main window's chrome tooltips, when it changes.
    /// </summary>
    public class CultureManager
    {
        private static Lazy<CultureManager> s_instance = new Lazy<CultureManager>(() => new CultureManager());
        public static CultureManager Instance { get { return s_instance.Value; } }

        private CultureInfo _currentUICulture = CultureInfo.CurrentUICulture;

        private CultureManager()
        {
        }

        /// <summary>
        /// Raised after CurrentUICulture has changed.
        /// </summary>
        public event EventHandler<CultureChangedEventArgs> CurrentUICultureChanged;

        /// <summary>
        /// Gets or sets the UI culture. Setting a different culture also makes it the current
        /// thread's UI culture, so resource lookups follow it, then raises CurrentUICultureChanged.
        /// </summary>
        public CultureInfo CurrentUICulture
        {
            get { return _currentUICulture; }
            set
            {
                if (Equals(_currentUICulture, value))
                {
                    return;
                }

                var oldCulture = _currentUICulture;
                _currentUICulture = value;
                CultureInfo.CurrentUICulture = value;

                var handler = CurrentUICultureChanged;
                if (handler != null)
                {
                    handler(this, new CultureChangedEventArgs(oldCulture, value));
                }
            }
        }
    }
}
