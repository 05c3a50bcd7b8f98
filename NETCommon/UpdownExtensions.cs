/*
 * Makes a NumericUpDown select all of its text when it gains focus or is clicked, so typing
 * replaces the whole value.
 */
using System;
using System.Windows.Forms;

namespace NETCommon
{
    /// <summary>
    /// Some useful extensions for NumericUpDown.
    /// </summary>
    public class UpdownExtensions
    {
        /// <summary>
        /// Selects the content of the NumericUpDown upon focus.
        /// </summary>
        /// <param name="upd">The target NumericUpDown control.</param>
        public static void EnableSelectAllOnFocus(NumericUpDown upd)
        {
            upd.GotFocus += delegate(object sender, EventArgs e)
            {
                try
                {
                    NumericUpDown u = sender as NumericUpDown;
                    string value = u.Text;
                    u.Select(0, value.Length);
                }
                catch { }
            };

            // The click handler selects the text again because a mouse click moves the caret
            // inside it. Both handlers are anonymous, so they can't be removed, and calling this
            // method twice attaches them twice.
            upd.MouseClick += delegate(object sender, MouseEventArgs e)
            {
                try
                {
                    NumericUpDown u = sender as NumericUpDown;
                    string value = u.Text;
                    u.Select(0, value.Length);
                }
                catch { }
            };
        }
    }
    
}
