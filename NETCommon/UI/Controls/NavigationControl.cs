/*
 * Builds a two-pane navigation control whose tree lists the entries and whose right panel holds
 * one page per entry. AddItemToContainer lays each item's page out in the right panel and keeps it
 * hidden, and RemoveItemFromContainer takes it out again. Selecting a node, including the
 * automatic selection of the first item, runs the AfterSelect handler. That handler hides the
 * other pages, shows the selected page, sets the right header to the item's title and then raises
 * NavigationEvent.
 */
using System;
using System.Collections.Generic;
using NETCommon.DataAccess;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using NETCommon;

namespace NETCommon.UI.Controls

{
    /// <summary>
    /// Shows a tree of entries on the left and, on the right, only the page of the selected entry,
    /// with its title in the header.
    /// </summary>
    public class NavigationControl : UserControl

        {

        /// <summary>
        /// Built hidden in the constructor with a 2-pixel border and flat control colour, sized to
        /// this control's size at that moment.
        /// </summary>
        GradientControl draw;
        NavigationItemCollection items;

        public NavigationControl()

            {
            InitializeComponent();
          
            draw = new GradientControl();
            draw.BorderWidth = 2;
            draw.Visible = false;
            draw.Left = draw.Top = 0;
            draw.Width = this.Width;
            draw.Height = this.Height;
            draw.StartColor = SystemColors.Control;
            draw.EndColor = SystemColors.Control;
         
            items = new NavigationItemCollection(this);
            // The tree's image list is replaced with one for 24 by 24, 32-bit images.
            tree.ImageList = new ImageList();
            tree.ImageList.ColorDepth = ColorDepth.Depth32Bit;
            tree.ImageList.ImageSize = new Size(24, 24);
            // Hides every page except the selected one; GradientControl children are never hidden
            // here. Assumes every node is a NavigationItem.
            tree.AfterSelect += new TreeViewEventHandler((sender, e) =>

                {
               
                    NavigationItem item = e.Node as NavigationItem;

                    foreach(Control c in panelRight.Controls)

                        {

                        // Without the GradientControl check, any such child placed in panelRight
                        // would be hidden on each selection.
                        if( c.GetType() != typeof( GradientControl ) && c != item.Control)

                            c.Visible = false;
                        }

                    // An item with no page leaves the right panel with no visible page after the
                    // loop above, but the header still changes.
                    if (item.Control != null && !item.Control.Visible)
                        {
                        item.Control.Visible = true;
                        }

                    headerRight.Text = item.Title;

                    // Raised after the page switch, so handlers already see the new page visible.
                    OnNavigationEvent( new NavigationEventArgs( item ) );
                } );



            tree.Cursor = Cursors.Hand;
            splitContainer1.Paint += new PaintEventHandler(delegate(object o, PaintEventArgs a)
                {
                    return;
                } );
            }

        protected override void OnPaintBackground( PaintEventArgs e )

            {
            base.OnPaintBackground( e );
            }

        protected override void OnSizeChanged( EventArgs e )

            {
            base.OnSizeChanged( e );
            }

        /// <summary>
        /// Hidden from the property grid; gives code in this assembly direct access to the tree.
        /// </summary>
        [Browsable( false )]
        internal TreeView TreeView

            {
            get
                {
                return tree;
                }
            }

        [Browsable( false )]
        public NavigationItemCollection Items

            {
            get
                {
                return items;
                }
            }

        /// <summary>
        /// Not persisted by the designer, so a value must be set in code; it reads and writes the
        /// left header, which starts as "Header".
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public string LeftHeaderText

            {
            get
                {
                return panelLeft.Text;
                }
            set
                {
                panelLeft.Text = value;
                }
            }


        /// <summary>
        /// Runs inside the tree's AfterSelect handler on the UI thread; an override can act before
        /// or after the event handlers by placing its code around the base call.
        /// </summary>
        protected virtual void OnNavigationEvent( NavigationEventArgs e )

            {
            if( NavigationEvent != null )

                NavigationEvent( this, e );
            }

        public event EventHandler<NavigationEventArgs> NavigationEvent;

        /// <summary>
        /// Lays the page out inside panelRight, one pixel in from each side and three from the top,
        /// then hides it until its entry is selected. Items with no page get no page.
        /// </summary>
        internal void AddItemToContainer( NavigationItem item )

            {
            // Tree.Nodes counts only root nodes, so the first-item selection below happens only if
            // the item's node is already in the tree when this is called.
            if( item.Control == null )

                {
                // Nothing to lay out, but a first item is still selected, as below.
                if( tree.Nodes.Count == 1 )
                    tree.SelectedNode = item;
                return;
                }

            // With the designer's 264 by 209 panel, the page is placed at (1, 3) and sized 262 by
            // 206; the anchors then keep those margins when the panel resizes.
            item.Control.Left = 1;
            item.Control.Top = 3;
            item.Control.Width = panelRight.Width - 2;
            item.Control.Height = panelRight.Height - 3;
            item.Control.BackColor = Color.Transparent;
            item.Control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // It stays hidden until its node is selected and the AfterSelect handler makes it
            // visible.
            item.Control.Visible = false;
            panelRight.Controls.Add( item.Control );

            // Selects the first item added, so the control never shows an empty right panel once
            // it has entries.
            if( tree.Nodes.Count == 1 )

                {
                // Setting SelectedNode raises AfterSelect, so the first page is shown and
                // NavigationEvent fires from here.
                tree.SelectedNode = item;
                }

            }

        /// <summary>
        /// Items without a page have nothing to remove.
        /// </summary>
        internal void RemoveItemFromContainer( NavigationItem item )

            {
            if( item.Control == null )

                return;

            // The Contains check makes removing a page that is not in the panel, or removing it
            // twice, a no-op; if the removed page was the visible one, no other page is shown in
            // its place.
            if( panelRight.Controls.Contains( item.Control ) )

                {
                panelRight.Controls.Remove( item.Control );
                }
            }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
            {
            }

        private void splitContainer1_Enter(object sender, EventArgs e)
            {
            }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
            {
            if( disposing && components != null )
                {
                components.Dispose();
                }
            base.Dispose( disposing );
            }

        private System.Windows.Forms.TreeView tree;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Header above the tree, whose text LeftHeaderText exposes.
        /// </summary>
        private GroupHeaderControl panelLeft;
        private System.Windows.Forms.Panel panelRight;
        /// <summary>
        /// Header above the pages; the AfterSelect handler writes the selected item's title into
        /// it.
        /// </summary>
        private GroupHeaderControl headerRight;

        /// <summary>
        /// The tree and panelRight start at y = 30, just below the 23-pixel headers placed at y =
        /// 4, and the splitter starts 115 pixels from the left.
        /// </summary>
        private void InitializeComponent()
            {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tree = new System.Windows.Forms.TreeView();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelLeft = new NETCommon.UI.Controls.GroupHeaderControl();
            this.headerRight = new NETCommon.UI.Controls.GroupHeaderControl();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelLeft);
            this.splitContainer1.Panel1.Controls.Add(this.tree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.headerRight);
            this.splitContainer1.Panel2.Controls.Add(this.panelRight);
            this.splitContainer1.Size = new System.Drawing.Size(393, 246);
            this.splitContainer1.SplitterDistance = 115;
            this.splitContainer1.TabIndex = 2;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            this.splitContainer1.Enter += new System.EventHandler(this.splitContainer1_Enter);
            // 
            // tree
            // 
            this.tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tree.HideSelection = false;
            this.tree.HotTracking = true;
            this.tree.Location = new System.Drawing.Point(4, 30);
            this.tree.Name = "tree";
            this.tree.ShowLines = false;
            this.tree.ShowPlusMinus = false;
            this.tree.ShowRootLines = false;
            this.tree.Size = new System.Drawing.Size(104, 209);
            this.tree.TabIndex = 1;
            // 
            // panelRight
            // 
            this.panelRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRight.Location = new System.Drawing.Point(3, 30);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(264, 209);
            this.panelRight.TabIndex = 0;
            // 
            // panelLeft
            // 
            this.panelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLeft.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelLeft.Location = new System.Drawing.Point(4, 4);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(104, 23);
            this.panelLeft.TabIndex = 0;
            this.panelLeft.Text = "Header";
            // 
            // headerRight
            // 
            this.headerRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headerRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerRight.Location = new System.Drawing.Point(3, 4);
            this.headerRight.Name = "headerRight";
            this.headerRight.Size = new System.Drawing.Size(264, 23);
            this.headerRight.TabIndex = 0;
            this.headerRight.Text = "Header";
            // 
            // NavigationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(393, 246);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

            }
        #endregion
        }
}
