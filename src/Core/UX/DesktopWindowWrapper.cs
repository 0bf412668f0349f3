/*
 * Wraps the handle returned by GetDesktopWindow as an IWin32Window, for places that need a Windows
 * Forms owner window.
 */
#region using statements

using Intuit.Jalrato.Map.Core.Native;
using System.Windows.Forms;

#endregion

namespace Intuit.Jalrato.Map.Core.UX
{
    internal class DesktopWindowWrapper
        : WindowWrapper
    {
        public DesktopWindowWrapper()
            : base(User32NativeMethods.GetDesktopWindow())
        {
        }
    }
}
