/*
 * Ties each named action to up to three ToolStrip items, a menu, a toolbar and a context-menu
 * entry, so a click on any of them runs one handler with the Command as sender. A Commands
 * registry refreshes state on every Application.Idle by calling each registered command's update
 * handler, which can set Enabled or Image. Those setters push the value to every attached item.
 * Commands are identified by name alone, which decides both registration and equality.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NETCommon.UI.Utils
{
    /// <summary>
    /// Helper class to manage menu, toolbar and context-menu commands
    /// </summary>
    public class Commands
    {
        private List<Command> commands;

        public Commands()
        {
            commands = new List<Command>();
            // The handler is attached once per registry and runs whenever the message loop goes
            // idle; a throwing update handler is swallowed so the remaining commands still update.
            Application.Idle += new EventHandler((sender, e) => {
                foreach (Command c in commands)
                {
                    if (c.updateHandler != null)
                    {
                        try
                        {
                            c.updateHandler(c, new CommandEventArgs(c));
                        }
                        catch
                        {
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Contains uses Command.Equals, so a second command whose name is already registered is
        /// silently ignored.
        /// </summary>
        public void Add(Command command)
        {
            if (!commands.Contains(command))
            {
                commands.Add(command);
            }
        }
    }

    public class CommandEventArgs : EventArgs
    {
        private Command command;

        public CommandEventArgs(Command command)
        {
            this.command = command;
        }

        public CommandEventArgs() : this(null)
        {
        }

        public Command Command
        {
            get { return command; }
        }
    }

    public class Command: IEquatable<Command>
    {
        /// <summary>
        /// Builds a new array on each read, in toolbar, menu, context-menu order, with nulls for
        /// absent items; callers skip the nulls.
        /// </summary>
        private ToolStripItem[] Items { get { return new ToolStripItem[] { toolStripItem, menuStripItem, ctxMenuStripItem }; } }
        private string commandName = "";
        private ToolStripItem toolStripItem;
        private ToolStripItem menuStripItem;
        private ToolStripItem ctxMenuStripItem;
        private System.Drawing.Image image;
        private EventHandler handler;
        internal EventHandler<CommandEventArgs> updateHandler;
        /// <summary>
        /// Starts false but reaches the items only when the Enabled setter runs.
        /// </summary>
        private bool enabled;

        internal Command(string commandName)
        {
            this.commandName = commandName;
        }

        /// <summary>
        /// Leaves every item null, so the Image and Enabled setters only store their values.
        /// </summary>
        public Command()
        {
        }

        public Command(string commandName, EventHandler handler, EventHandler<CommandEventArgs> updateHandler, ToolStripItem menuStripItem, ToolStripItem toolStripItem, ToolStripItem ctxMenuStripItem, System.Drawing.Image image)
        {
            // An empty name is rejected too, as ArgumentNullException.
            if (String.IsNullOrEmpty(commandName))
            {
                throw new ArgumentNullException("commandName");
            }
            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }

            this.commandName = commandName;
            this.menuStripItem = menuStripItem;
            this.toolStripItem = toolStripItem;
            this.ctxMenuStripItem = ctxMenuStripItem;

            // Without an explicit image, the first item in Items order that has one supplies it,
            // so a toolbar icon wins over a menu icon.
            if ((this.image = image) == null)
            {
                // find an image
                foreach (ToolStripItem tsi in Items)
                {
                    if (tsi != null && tsi.Image != null)
                    {
                        this.image = tsi.Image;
                        break;
                    }
                }
            }
            // Goes through the setter so the chosen image is copied onto every attached item,
            // giving them all the same icon.
            Image = this.image;
            this.handler = handler;
            this.updateHandler = updateHandler;

            foreach(ToolStripItem tsi in Items)
            {
                if (tsi != null)
                {
                    // The Command, not the clicked item, is passed as sender; each construction
                    // adds a new subscription to the items.
                    tsi.Click += new EventHandler((sender, e) => { handler(this, e); });
                }
            }
        }

        public Command(string commandName, EventHandler handler, EventHandler<CommandEventArgs> updateHandler, ToolStripItem menuStripItem)
            : this(commandName, handler, updateHandler, menuStripItem, null, null, null)
        {
        }

        public Command(string commandName, EventHandler handler, EventHandler<CommandEventArgs> updateHandler, ToolStripItem menuStripItem, System.Drawing.Image image)
            : this(commandName, handler, updateHandler, menuStripItem, null, null, image)
        {
        }

        public Command(string commandName, EventHandler handler, EventHandler<CommandEventArgs> updateHandler, ToolStripItem menuStripItem, ToolStripItem toolStripItem)
            : this(commandName, handler, updateHandler, menuStripItem, toolStripItem, null, null)
        {
        }

        public Command(string commandName, EventHandler handler, EventHandler<CommandEventArgs> updateHandler, ToolStripItem menuStripItem, ToolStripItem toolStripItem, System.Drawing.Image image)
            : this(commandName, handler, updateHandler, menuStripItem, toolStripItem, null, image)
        {
        }

        public Command(string commandName, EventHandler handler, EventHandler<CommandEventArgs> updateHandler, ToolStripItem menuStripItem, ToolStripItem toolStripItem, ToolStripItem ctxMenuItem)
            : this(commandName, handler, updateHandler, menuStripItem, toolStripItem, ctxMenuItem, null)
        {
        }

        #region Properties

        public System.Drawing.Image Image
        {
            get { return image; }
            set 
            { 
                image = value;

                foreach(ToolStripItem tsi in Items)
                {
                    if (tsi != null)
                    {
                        tsi.Image = image;
                    }
                }
            }
        }

        public string CommandName { get { return commandName; } }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                foreach (ToolStripItem tsi in Items)
                {
                    if (tsi != null)
                    {
                        tsi.Enabled = enabled;
                    }
                }
            }
        }

        #endregion

        #region IEquatable<Command> Member

        public bool Equals(Command other)
        {
            // Compares names only, ordinally and case-sensitively, so "Open" and "open" are
            // different commands.
            return other != null && other.commandName == commandName;
        }

        #endregion

        public override string ToString()
        {
            return commandName;
        }
    }
}
