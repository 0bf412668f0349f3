#region using statements

using System;
using System.Windows.Forms;

#endregion

namespace Intuit.Jalrato.Map.Core.UX
{
    /// <summary>
    /// Implements IWin32Window to serve as an easy transfer object
    ///   for our objects that need to be an IWin32Window but will
    ///   only need the Handle value.
    /// </summary>
    internal class WindowWrapper : IWin32Window
    {
        /// <summary>
        /// The handle is stored as given; no check is made that it refers to a live window.
        /// </summary>
        public WindowWrapper(IntPtr handle)
        {
            mHwnd = handle;
        }

        #region IWin32Window Members

        public IntPtr Handle
        {
            get { return mHwnd; }
        }

        #endregion

        IntPtr mHwnd;
    }
}
