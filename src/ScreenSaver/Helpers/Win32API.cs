/*
 * Win32 interop for reading a window's client area, with the RECT layout the call fills and the
 * window style bit values. GetClientRect writes into RECT, whose Width and Height turn edge
 * coordinates into a size. WindowStyles mirrors the native style constants as a flags enum.
 */
using System;
using System.Runtime.InteropServices;

namespace GarraRen.ScreenSaver.Helpers
{
    static class Win32API
    {
        /// <summary>
        /// Returns false on failure; on success the client rectangle's Left and Top are zero, so
        /// Right and Bottom equal the size.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);
    }

    /// <summary>
    /// Sequential layout keeps the four ints in native order so marshalling matches the Win32
    /// structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public int Width
        {
            // Width is the span between edges, e.g. Left 0 and Right 1024 give 1024.
            get { return Right - Left; }
        }

        public int Height
        {
            get { return Bottom - Top; }
        }
    }

    [Flags]
    enum WindowStyles : uint
    {
        WS_OVERLAPPED  = 0x00000000,
        WS_POPUP       = 0x80000000,
        WS_CHILD       = 0x40000000,
        WS_MINIMIZE    = 0x20000000,
        WS_VISIBLE     = 0x10000000,
        WS_DISABLED    = 0x08000000,
        WS_CLIPSIBLINGS= 0x04000000,
        WS_CLIPCHILDREN= 0x02000000,
        WS_MAXIMIZE    = 0x01000000,
        WS_BORDER      = 0x00800000,
        WS_DLGFRAME    = 0x00400000,
        WS_VSCROLL     = 0x00200000,
        WS_HSCROLL     = 0x00100000,
        WS_SYSMENU     = 0x00080000,
        WS_THICKFRAME  = 0x00040000,
        WS_GROUP       = 0x00020000,
        WS_TABSTOP     = 0x00010000,
        /// <summary>
        /// Shares 0x00020000 with WS_GROUP and WS_MAXIMIZEBOX shares 0x00010000 with WS_TABSTOP, as
        /// in the native headers, so these pairs can't be told apart in a mask.
        /// </summary>
        WS_MINIMIZEBOX = 0x00020000,
        WS_MAXIMIZEBOX = 0x00010000,
        WS_CAPTION = WS_BORDER | WS_DLGFRAME,
        WS_TILED = WS_OVERLAPPED,
        WS_ICONIC = WS_MINIMIZE,
        WS_SIZEBOX = WS_THICKFRAME,
        /// <summary>
        /// C# resolves this reference to a member declared further down.
        /// </summary>
        WS_TILEDWINDOW = WS_OVERLAPPEDWINDOW,
        WS_OVERLAPPEDWINDOW = WS_OVERLAPPED |
            WS_CAPTION |
            WS_SYSMENU |
            WS_THICKFRAME |
            WS_MINIMIZEBOX |
            WS_MAXIMIZEBOX,
        WS_POPUPWINDOW = WS_POPUP |
            WS_BORDER |
            WS_SYSMENU,
        WS_CHILDWINDOW = WS_CHILD,
        //Extended Window Styles
        WS_EX_DLGMODALFRAME = 0x00000001,
        WS_EX_NOPARENTNOTIFY = 0x00000004,
        WS_EX_TOPMOST = 0x00000008,
        WS_EX_ACCEPTFILES = 0x00000010,
        WS_EX_TRANSPARENT = 0x00000020,
    }
}
