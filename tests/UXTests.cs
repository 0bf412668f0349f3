/*
 * Checks that WaitCursor sets Cursor.Current for its using scope and restores the previous cursor,
 * and that DesktopWindowWrapper provides a handle that can own a modal dialog.
 */
using System;
using System.Windows.Forms;
using Intuit.Jalrato.Map.Core.UX;
using Xunit;

namespace Tests
{
    public class UXTests
    {
        [Fact]
        public void WaitCursorsOneAfterTheOtherEachSetTheWaitCursorAndRestoreThePreviousOne()
        {
            Cursor.Current = Cursors.Default;
            // A second round shows that restoring still works after an earlier WaitCursor has been
            // disposed.
            for (int round = 0; round < 2; round++)
            {
                using (new WaitCursor())
                {
                    Assert.Same(Cursors.WaitCursor, Cursor.Current);
                }
                Assert.Same(Cursors.Default, Cursor.Current);
            }
        }

        [Fact]
        public void DesktopWindowWrapperOwnsADialog()
        {
            DesktopWindowWrapper owner = new DesktopWindowWrapper();
            Assert.NotEqual(IntPtr.Zero, owner.Handle);

            using (Form form = new Form())
            using (Timer timer = new Timer { Interval = 200 })
            {
                bool shown = false;
                // The timer starts only once the dialog is shown and closes it 200 ms later, so
                // ShowDialog returns instead of blocking the test.
                form.Shown += (sender, e) => { shown = true; timer.Start(); };
                timer.Tick += (sender, e) => form.Close();
                form.ShowDialog(owner);
                Assert.True(shown);
            }
        }
    }
}
