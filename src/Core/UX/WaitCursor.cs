#region using statements

using Intuit.Jalrato.Map.Core;
using System.Windows.Forms;

#endregion

namespace Intuit.Jalrato.Map.Core.UX
{
    /// <summary>
    /// Changes the application cursor to the WaitCursor style
    ///   and reverts the cursor when disposed.
    /// </summary>
    internal class WaitCursor : SafeCursor
    {
        /// <summary>
        /// Shows the wait cursor for the life of the object; dispose it to revert.
        /// </summary>
        public WaitCursor()
            : base(Cursors.WaitCursor)
        {
        }
    }
}
