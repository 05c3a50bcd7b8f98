/*
 * Shows the wait cursor on a control for the lifetime of the object and puts the previous cursor
 * back on Restore or Dispose, which makes it fit a using block around slow work.
 */
using System;
using System.Windows.Forms;

namespace NETCommon.UI.Utils
{
    /// <summary>
    /// Creates a wait cursor and restores the original Cursor in the given control
    /// when Restore()/Dispose() is called.
    /// </summary>
    public class WaitCursor : IDisposable
    {

        private Control control;
        private Cursor cursor;

        /// <summary>
        /// Backs up the current cursor for the given control and sets a wait cursor.
        /// </summary>
        /// <param name="c">Control.</param>
        public WaitCursor(Control c)
        {
            control = c;
            cursor = c.Cursor;

            c.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }

        /// <summary>
        /// Make this call to restore default cursor for the Control. Other option is call Dispose
        /// </summary>
        /// <remarks>Direct call to this method can be made or Dispose method can be called.</remarks>
        public void Restore()
        {
            if (cursor != null && control != null)
            {
                control.Cursor = cursor;
            }
            // Clearing both fields makes the restore happen only once: a second Restore or Dispose
            // does nothing, even if the control's cursor was changed again in between.
            cursor = null;
            control = null;
        }

        /// <summary>
        /// Restores the original cursor when disposed.
        /// </summary>
        public void Dispose()
        {
            Restore();
        }
    }
}
