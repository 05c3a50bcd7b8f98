/*
 * A tree node that also carries a title, an image and a control; the base constructor puts the
 * title in the node's Text, and the parameterless form uses an empty title with no image or
 * control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NETCommon.UI.Controls

{
    public class NavigationItem : System.Windows.Forms.TreeNode

        {
        string title;
        Image image;
        Control control;

        public NavigationItem( string title, Image image, Control control )

            : base( title )
        
            {
            // Title is kept apart from Text, so later changes to the node's Text are not reflected
            // in it.
            this.title = title;
            this.image = image;
            this.control = control;
            }

        public NavigationItem()

            : this( "", null, null ){}

        
        public string Title

            {
            get
                {
                return title;
                }
            }

        public Image Image

            {
            get
                {
                return image;
                }
            }

        public Control Control

            {
            get
                {
                return control;
                }
            }
        }
}
