/*
 * Imports GetDesktopWindow from user32.dll, which returns the desktop window's handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Intuit.Jalrato.Map.Core.Native
{
    internal static class User32NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();
    }
}
