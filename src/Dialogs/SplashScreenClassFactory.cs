using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Agilent.Ccl.Wsl.UI.Dialogs
{
    /// <summary>
    /// Class that encapsulates the use of creating a splash screen window on
    /// a separate thread from the main application thread.
    /// </summary>
    public static class SplashScreenClassFactory
    {
        /// <summary>
        /// Creates an instance of a class that implements <see cref="ISplashScreen"/>.
        /// </summary>
        public static ISplashScreen CreateSplashScreen(Type contentType, string productName, string copyrightDate)
        {
            return CreateSplashScreen(contentType, productName, copyrightDate, null);
        }

        /// <summary>
        /// Creates an instance of a class that implements <see cref="ISplashScreen"/>.
        /// </summary>
        public static ISplashScreen CreateSplashScreen(Type contentType, string productName, string copyrightDate,
                                                       SplashScreenCreationOptions creationOptions)
        {
            // The lock serializes creation, so concurrent callers each wait for their own splash
            // thread to finish its setup.
            lock (mutex)
            {
                SplashScreenWindowViewModel vm = null;

                AutoResetEvent ev = new AutoResetEvent(false);
                // The window is built on its own thread, so it stays responsive while the main
                // thread is busy starting up.
                Thread thread = new Thread(() =>
                    {
                        vm = new SplashScreenWindowViewModel(contentType, productName, copyrightDate);
                        vm.CreateSplashScreenWindow(creationOptions);

                        // The event is signaled only after the view model and window exist, so the
                        // calling thread never returns a null vm. Dispatcher.Run then pumps
                        // messages for this thread until its dispatcher is shut down.
                        ev.Set();
                        Dispatcher.Run();
                    });

                // WPF windows require an STA thread. As a background thread, it does not keep the
                // process alive after the application exits.
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();

                // Blocks with no timeout; if window creation throws, the event is never signaled
                // and this call never returns.
                ev.WaitOne();

                return vm;
            }
        }

        private static object mutex = new object();
    }
}
