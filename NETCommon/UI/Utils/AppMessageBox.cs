/*
 * Static wrappers around MessageBox.Show that fix the buttons and icon for each kind of prompt and
 * use the shared Caption as the title unless a title is passed in.
 */
using System;
using System.Windows.Forms;

namespace NETCommon.UI.Utils
{
    public static class AppMessageBox
    {
        /// <summary>
        /// Shared by all callers and all windows of the process.
        /// </summary>
        static private string title = "";

        public static string Caption
        {
            set { title = value; }
            get { return title; }
        }

        /// <summary>
        /// The title comes first here, while MessageBox.Show takes the text first.
        /// </summary>
        public static DialogResult DisplayMessage(string title, string text, MessageBoxButtons buttons, MessageBoxIcon icons)
        {
            return MessageBox.Show(text, title, buttons, icons);
        }

        public static DialogResult DisplayMessage(string message)
        {
            return DisplayMessage(title, message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void DisplayWarning(string warning)
        {
            // Uses the same OK button and Information icon as DisplayMessage, only dropping the
            // result.
            DisplayMessage(title, warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult AskYesNo(string question)
        {
            // Returns DialogResult.Yes or DialogResult.No.
            return DisplayMessage(title, question, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static void DisplayError(string error)
        {
            DisplayMessage(title, error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void DisplayError(Exception ex)
        {
            DisplayError(ex.Message);
        }

        /// <summary>Displays an error, followed by exception message
        /// </summary>
        public static void DisplayError(string error, Exception ex)
        {
            // Two line breaks leave a blank line between the caller's text and the exception
            // details.
            DisplayError(error + Environment.NewLine + Environment.NewLine + NETCommon.Utils.GetExceptionMessage(ex));
        }
    }
}
