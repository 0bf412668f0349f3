#region using statements

using System.Windows.Forms;

#endregion

namespace Intuit.Jalrato.Map.Core.UX
{
    /// <summary>
    /// Changes the cursor to a new one and sets the new cursor as
    ///   the application's overall cursor.  When disposed, this
    ///   will automatically change it back to the previous
    ///   application cursor.
    /// </summary>
    internal class SafeCursor : System.IDisposable
    {
        /// <summary>
        /// Saves the current cursor so Dispose can restore it; use in a using block so it is
        /// restored on exceptions too.
        /// </summary>
        public SafeCursor(Cursor newCursor)
        {
            saved = Cursor.Current;
            Cursor.Current = newCursor;
        }

        #region IDisposable Members

        public void Dispose()
        {
            // The cursor belongs to the caller (WaitCursor's is the shared stock one), so it is
            // only replaced, not disposed.
            Cursor.Current = saved;
        }

        #endregion

        private Cursor saved;
    }
}
