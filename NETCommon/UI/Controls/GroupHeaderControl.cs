using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NETCommon.UI.Controls
{
    /// <summary>
    /// A caption bar over a group of controls: its Text on a light gradient.
    /// </summary>
    public class GroupHeaderControl : GradientControl
    {
        public GroupHeaderControl()
        {
            StartColor = SystemColors.ControlLight;
            EndColor = SystemColors.Control;
            GradientMode = LinearGradientMode.Vertical;
            Height = 20;
        }
    }

    /// <summary>
    /// The tab control of the settings dialogs.
    /// </summary>
    public class CustomTabControl : TabControl
    {
    }
}
