using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ErrorReporting
{
    /// <summary>Picture of a window as it is on screen, for the error report.</summary>
    internal static class ScreenCapture
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out Rect rect);

        /// <summary>
        /// Copies the screen area of the window. A zero handle or a window that cannot be
        /// measured throws.
        /// </summary>
        public static Image CaptureWindow(IntPtr handle)
        {
            Rect rect;
            if (handle == IntPtr.Zero || !GetWindowRect(handle, out rect))
            {
                throw new ArgumentException(nameof(handle));
            }

            var bitmap = new Bitmap(Math.Max(1, rect.Right - rect.Left), Math.Max(1, rect.Bottom - rect.Top));
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.CopyFromScreen(rect.Left, rect.Top, 0, 0, bitmap.Size);
            }

            return bitmap;
        }
    }
}
