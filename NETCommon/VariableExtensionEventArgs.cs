/*
 * Carries the clicked menu text to VariableSelected subscribers. Name stays fixed, while the
 * handler can change Value (the text to insert) and Cancel (skip the insertion).
 */
using System;

namespace NETCommon
{
    /// <summary>
    /// EventArgs for VariableExtension.
    /// </summary>
    public class VariableExtensionEventArgs : EventArgs
    {
        bool cancel = false;
        public string Name
        {
            get { return name; }
        }
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        string name = "";
        string value = "";

        public VariableExtensionEventArgs(string name, string value)
        {
            this.name = name;
            this.value = value;
        }
        /// <summary>
        /// Value starts equal to name, so unless a handler changes it, the inserted text is the
        /// menu text itself.
        /// </summary>
        public VariableExtensionEventArgs(string name)
            : this(name, name)
        {
        }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
