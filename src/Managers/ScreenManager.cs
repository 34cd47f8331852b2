using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using Screen = System.Windows.Forms.Screen;

namespace Agilent.Ccl.Wsl.UI.Managers
{
    /// <summary>
    ///     Manages screen related information in a centralized fashion.
    /// </summary>
    public static class ScreenManager
    {
        /// <summary>
        ///     Contains a lazily evaluated rectangle representing the size of the virtual desktop. Modify
        ///     this variable to change the default behavior of the Desktop rectangle.
        /// </summary>
        private static Rect s_virtualDesktopRect = Rect.Empty;

        /// <summary>
        ///     Contains a lazily evaluated rectangle representing the size of the desktop working area.
        ///     Modify this variable to change the default behavior of the Desktop working area.
        /// </summary>
        private static Rect s_desktopWorkingArea = Rect.Empty;

        #region Properties
        /// <summary>
        ///     Gets the virtual size of the desktop. The virtual size of the desktop is that display area
        ///     consisting of all the displays on the system.
        /// </summary>
        public static Rect VirtualDesktopRect
        {
            get
            {
                // The getter re-reads the system metrics on every access, so display changes are
                // picked up without any notification. The cost is that each read also resets the
                // dialog limits and PrimaryMonitorSize.
                UpdateVirtualDesktopRect();
                return s_virtualDesktopRect;
            }
        }

        /// <summary>
        /// Gets the desktop working area. The desktop working area does not include the taskbar, while
        /// the virtual desktop contains everything on all available screens.
        /// </summary>
        public static Rect DesktopWorkingArea
        {
            get
            {
                // This refreshes both rectangles even though only the working area is returned,
                // which keeps the two values consistent with each other.
                UpdateVirtualDesktopRect();
                return s_desktopWorkingArea;
            }
        }

        /// <summary>
        ///     Gets the primary monitor’s size in device units.
        /// </summary>
        /// <value>
        ///     The size. For more information, see <see cref="System.Windows.Forms.SystemInformation.PrimaryMonitorSize"/>
        /// </value>
        public static Size PrimaryMonitorSize { get; private set; }

        /// <summary>
        ///     Updates the virtual desktop RECT.
        /// </summary>
        public static void UpdateVirtualDesktopRect()
        {
            // Get the screen's virtual size and working space. 
            s_virtualDesktopRect = GetVirtualDesktopRect();
            // These values come from Windows Forms in device pixels. They are stored into WPF
            // Rects without any DPI conversion, so at 120 dpi they are 1.25 times larger than the
            // equivalent WPF units.
            s_desktopWorkingArea = GetDesktopWorkingArea();

            // Define the size of the working area we want to use.
            bool wpfCompatible = false;
            // The flag is a local constant false, so the working area, excluding the taskbar, is
            // what always gets used.
            Rect workingArea = wpfCompatible
                ? s_virtualDesktopRect
                : s_desktopWorkingArea;

            // Assign these to the AcclDialog since they tend to be the most restrictive factors wrt
            // dialog sizing.
            AcclDialog.ScreenWorkingArea = workingArea;
            // Dialogs are capped at the full working area size. Its Left and Top are not part of
            // this cap.
            AcclDialog.DefaultMaxSize = new Size(workingArea.Width, workingArea.Height);

            // Get the primary monitor size.
            var primaryMonitorSize = System.Windows.Forms.SystemInformation.PrimaryMonitorSize;
            // PrimaryMonitorSize stays at its default of 0 by 0 until this method has run at least
            // once.
            PrimaryMonitorSize = new Size(primaryMonitorSize.Width, primaryMonitorSize.Height);
        }

        /// <summary>
        ///     Gets the size of the virtual desktop for this machine.
        /// </summary>
        /// <returns>
        ///     The virtual desktop rectangle.
        /// </returns>
        /// <seealso cref="System.Windows.Forms.SystemInformation.VirtualScreen"/>
        private static Rect GetVirtualDesktopRect()
        {
            System.Drawing.Rectangle virtualScreen = System.Windows.Forms.SystemInformation.VirtualScreen;
            // SystemInformation.VirtualScreen can start at negative coordinates when a monitor
            // sits left of or above the primary one. Left and Top are kept as they are.
            return new Rect(virtualScreen.Left, virtualScreen.Top, virtualScreen.Width, virtualScreen.Height);
        }

        /// <summary>
        ///     Gets the size of the desktop working area on this machine.
        /// </summary>
        /// <returns>
        ///     The desktop working area.
        /// </returns>
        /// <seealso cref="System.Windows.Forms.SystemInformation.WorkingArea"/>
        private static Rect GetDesktopWorkingArea()
        {
            System.Drawing.Rectangle workingArea = System.Windows.Forms.SystemInformation.WorkingArea;
            // SystemInformation.WorkingArea covers the primary display only. It is not the union
            // of all monitors.
            return new Rect(workingArea.Left, workingArea.Top, workingArea.Width, workingArea.Height);
        }

        /// <summary>
        ///     Gets a custom dpi scale factor by looking at the relationship between the current system
        ///     device-independent pixels and the device pixels for this machine at the time of the call.
        /// </summary>
        /// <param name="visual">
        ///     The visual.
        /// </param>
        /// <returns>
        ///     The custom dpi scale factor.
        /// </returns>
        public static double GetCustomDpiScaleFactor(Visual visual)
        {
            if (visual == null)
            {
                // The visual must also be connected to a presentation source. FromVisual needs a
                // visual that is shown in a window to supply a composition target.
                throw new ArgumentNullException("visual");
            }

            // Get the transform to device info.
            Matrix matrix = PresentationSource.FromVisual(visual).CompositionTarget.TransformToDevice;

            // Calculate the scale of the width and height
            var widthScale = matrix.M11;
            // TransformToDevice scales WPF units to device pixels, so at 144 dpi M11 is 1.5. If
            // the two axes differ, for example 1.25 and 1.0, the larger value, 1.25, is returned.
            var heightScale = matrix.M22;

            // In the rare case where there are different scales for each dimension, I'm going to assume that 
            // the size that matters more is the one that has more difference with the standard, 
            // that is dpi = 96 (scale = 1).
            // In other cases the scale should be equivalent.
            return Math.Max(widthScale, heightScale);
        }
        #endregion
    }
}
