/*
 * Holds the Win32 constants, structures and imports the library's windows use for window messages,
 * window styles, monitor geometry and taskbar queries. The structures use sequential layout so
 * their fields line up with the native Win32 structures when passed by ref or by reference.
 * MONITORINFO is a class that sets its own cbSize, and it is passed [In, Out] so GetMonitorInfo
 * can fill it. APPBARDATA is a struct, so callers set its cbSize before SHAppBarMessage.
 */
namespace Agilent.Ccl.Wsl.UI
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Win32 constants, structures and imports that the windows of this library use.
    /// </summary>
    internal static class NativeMethods
    {
        #region Constants
        /// <summary>
        /// Window message numbers, compared against the msg argument of a window hook.
        /// </summary>
        public const int WM_GETMINMAXINFO = 0x0024;
        public const int WM_WINDOWPOSCHANGING = 0x0046;
        public const uint WM_SETICON = 0x0080;
        public const int WMKEYDOWN = 0x0100;
        public const int WMSYSCOMMAND = 0x0112;
        public const int SCCONTEXTHELP = 0xF180;
        public const int VKF1 = 0x70;

        /// <summary>
        /// Negative offsets passed to GetWindowLong and SetWindowLong to read or write the style
        /// and extended style words.
        /// </summary>
        public const int GWL_STYLE = -16;
        public const int GWL_EXSTYLE = -20;
        /// <summary>
        /// Style bits are combined and cleared with bitwise operations on the value that
        /// GetWindowLong returns.
        /// </summary>
        public const int WS_MAXIMIZEBOX = 0x00010000;
        public const int WS_MINIMIZEBOX = 0x00020000;
        public const int WS_EX_DLGMODALFRAME = 0x00000001;
        public const int WS_EX_CONTEXTHELP = 0x00000400;
        public const int WS_EX_LAYERED = 0x00080000;

        /// <summary>
        /// Used with MonitorFromWindow and MonitorFromRect, this makes them return the nearest
        /// monitor instead of none when the window or rectangle is on no monitor.
        /// </summary>
        public const int MONITOR_DEFAULTTONEAREST = 0x00000002;

        /// <summary>
        /// These match the uEdge values that ABM_GETTASKBARPOS writes into APPBARDATA, telling
        /// which screen edge the taskbar is docked on.
        /// </summary>
        public const int ABEdgeLeft = 0;
        public const int ABEdgeTop = 1;
        public const int ABEdgeRight = 2;
        public const int ABEdgeBottom = 3;
        #endregion Constants

        #region Enums
        /// <summary>
        /// The ABM_* messages of SHAppBarMessage.
        /// </summary>
        public enum AppBarMessages : uint
        {
            /// <summary>
            /// GetState makes SHAppBarMessage return the ABS_* state bits. GetTaskBarPosition fills
            /// rc and uEdge of the APPBARDATA passed in.
            /// </summary>
            GetState = 0x00000004,
            GetTaskBarPosition = 0x00000005,
        }

        /// <summary>
        /// The ABS_* state bits that ABM_GETSTATE returns.
        /// </summary>
        [Flags]
        public enum ABState : uint
        {
            /// <summary>
            /// This is a bit flag, so it is tested by masking the returned state, not by equality.
            /// </summary>
            ABS_AUTOHIDE = 0x0000001,
        }

        /// <summary>
        /// The SWP_* flags of WINDOWPOS.
        /// </summary>
        [Flags]
        public enum WindowPositionFlags : uint
        {
            /// <summary>
            /// Tested by masking Flags in the WINDOWPOS that WM_WINDOWPOSCHANGING delivers.
            /// </summary>
            StateChanged = 0x8000,
        }
        #endregion Enums

        #region Structures
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// Filled by Windows in response to WM_GETMINMAXINFO. The field order must stay as declared
        /// because lParam is read as this layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class MONITORINFO
        {
            /// <summary>
            /// GetMonitorInfo needs cbSize set to the structure size before the call. The
            /// initializer sets it for every new instance.
            /// </summary>
            public int cbSize = Marshal.SizeOf(typeof(MONITORINFO));
            public RECT rcMonitor;
            /// <summary>
            /// rcWork is the monitor area without the taskbar, while rcMonitor is the whole
            /// monitor, both in virtual-screen coordinates.
            /// </summary>
            public RECT rcWork;
            public int dwFlags;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct APPBARDATA
        {
            /// <summary>
            /// Unlike MONITORINFO, this struct has no initializer, so callers set cbSize
            /// themselves.
            /// </summary>
            public int cbSize;
            public IntPtr hWnd;
            public uint uCallbackMessage;
            public uint uEdge;
            public RECT rc;
            public IntPtr lParam;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWINFO
        {
            /// <summary>
            /// GetWindowInfo expects Size to hold the structure size before the call.
            /// </summary>
            public uint Size;
            public RECT Window;
            public RECT Client;
            public uint Style;
            public uint ExStyle;
            public uint WindowStatus;
            public uint WindowBordersWidth;
            public uint WindowBordersHeight;
            public ushort WindowType;
            public ushort CreatorVersion;
        }

        /// <summary>
        /// The WINDOWPOS structure that WM_WINDOWPOSCHANGING points to.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WindowPosition
        {
            public IntPtr Hwnd;
            public IntPtr HwndInsertAfter;
            public int Left;
            public int Top;
            public int Width;
            public int Height;
            public WindowPositionFlags Flags;

            /// <summary>
            /// Converts WINDOWPOS's position and size into a RECT with edges. For example, Left 10,
            /// Top 20, Width 100 and Height 50 become left 10, top 20, right 110, bottom 70.
            /// </summary>
            public RECT ToNativeRect()
            {
                return new RECT { left = Left, top = Top, right = Left + Width, bottom = Top + Height };
            }
        }
        #endregion Structures

        #region Imports
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromWindow(IntPtr hwnd, int dwFlags);

        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromRect(ref RECT lprc, int dwFlags);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetMonitorInfo(IntPtr hMonitor, [In, Out] MONITORINFO lpmi);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowInfo(IntPtr hwnd, ref WINDOWINFO pwi);

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Synchronous message send, used with WM_SETICON here, where the wParam and lParam meaning
        /// depends on the message.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The return value depends on dwMessage: state bits for GetState, and nonzero on success
        /// for GetTaskBarPosition.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern UIntPtr SHAppBarMessage(uint dwMessage, ref APPBARDATA pData);
        #endregion Imports
    }
}
