/*
 * Presents the root nodes of a NavigationControl's TreeView as a list of NavigationItem, with no
 * storage of its own. Adding or inserting also registers the item's image in the TreeView's
 * ImageList and hands the item to AddItemToContainer; removing hands it to
 * RemoveItemFromContainer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace NETCommon.UI.Controls

{
    public class NavigationItemCollection : IList<NavigationItem>

        {
        NavigationControl navigationControl;

        internal NavigationItemCollection( NavigationControl navigationControl )

            {
            this.navigationControl = navigationControl;
            }

        #region IList<NavigationItem> Members

        public int IndexOf( NavigationItem item )

            {
            return navigationControl.TreeView.Nodes.IndexOf( item );
            }

        public void Insert( int index, NavigationItem item )

            {
            navigationControl.TreeView.Nodes.Insert( index, item );


            // The image is appended to the ImageList, which must exist, and gets the last index:
            // with 3 images present the item gets index 3 for both normal and selected state.
            // Images stay in the list when items are removed, and the same image added twice is
            // stored twice.
            if( item.Image != null )
                {
                navigationControl.TreeView.ImageList.Images.Add( item.Image );
                item.ImageIndex = navigationControl.TreeView.ImageList.Images.Count - 1;
                item.SelectedImageIndex = item.ImageIndex;
                }

            navigationControl.AddItemToContainer( item );
            }

        public void RemoveAt( int index )

            {
            NavigationItem item = navigationControl.TreeView.Nodes[ index ] as NavigationItem;

            // Nodes that are not NavigationItem are left in place.
            if( item != null)
                {
                navigationControl.TreeView.Nodes.RemoveAt( index );
                navigationControl.RemoveItemFromContainer( item );
                }
            }

        public NavigationItem this[ int index ]

            {
            get
                {
                return (NavigationItem)navigationControl.TreeView.Nodes[ index ];
                }
            set
                {

                }
            }

        #endregion

        #region ICollection<NavigationItem> Members

        public void Add( NavigationItem item )

            {
            navigationControl.TreeView.Nodes.Add( item );

            if( item.Image != null )
                {
                navigationControl.TreeView.ImageList.Images.Add( item.Image );
                item.ImageIndex = navigationControl.TreeView.ImageList.Images.Count - 1;
                item.SelectedImageIndex = item.ImageIndex;
                }

            navigationControl.AddItemToContainer( item );
            }

        public void Clear()

            {
            // Each root node is cast to NavigationItem here, so a node of another type throws
            // before the nodes are cleared.
            foreach( NavigationItem item in navigationControl.TreeView.Nodes )

                navigationControl.RemoveItemFromContainer( item );

            navigationControl.TreeView.Nodes.Clear();
            }

        public bool Contains( NavigationItem item )

            {
            return navigationControl.TreeView.Nodes.Contains( item );
            }

        public void CopyTo( NavigationItem[] array, int arrayIndex )

            {
            // The target array must have room from arrayIndex for Count nodes.
            navigationControl.TreeView.Nodes.CopyTo( array, arrayIndex );
            }

        public int Count
            {
            get
                {
                return navigationControl.TreeView.Nodes.Count;
                }
            }

        public bool IsReadOnly
            {
            get
                {
                return navigationControl.TreeView.Nodes.IsReadOnly;
                }
            }

        public bool Remove( NavigationItem item )

            {
            navigationControl.TreeView.Nodes.Remove( item );
            navigationControl.RemoveItemFromContainer( item );
            return true;
            }

        #endregion

        #region IEnumerable<NavigationItem> Members

        public IEnumerator<NavigationItem> GetEnumerator()

            {
            // Each node is cast, so a root node that is not a NavigationItem throws
            // InvalidCastException during enumeration.
            foreach( TreeNode node in navigationControl.TreeView.Nodes )

                yield return (NavigationItem)node;
            }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()

            {
            // Returns the raw node enumerator, without the cast the generic version applies.
            return navigationControl.TreeView.Nodes.GetEnumerator();
            }

        #endregion
        }
}
