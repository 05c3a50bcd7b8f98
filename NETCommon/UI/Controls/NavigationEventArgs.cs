/*
 * Event arguments that carry the NavigationItem a navigation event refers to, exposed read-only
 * through Item.
 */
using System;
using System.Windows.Forms;

namespace NETCommon.UI.Controls

{
    public class NavigationEventArgs : EventArgs

        {
        NavigationItem item;

        public NavigationEventArgs( NavigationItem item )

            {
            this.item = item;
            }

        public NavigationItem Item

            {
            get
                {
                return item;
                }
            }
        }
}
