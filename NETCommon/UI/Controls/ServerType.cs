/*
 * Wraps a ConnectionType value as an object with display text and value equality, so instances
 * made separately compare equal when they hold the same type.
 */
using System;
using System.Windows.Forms;
using NETCommon.DataAccess;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace NETCommon.UI.Controls

{
    class ServerType : IEquatable<ServerType>

        {
            private ConnectionType type;

            public ServerType( ConnectionType type )

                {
                this.type = type;
                }

            public ConnectionType ConnectionType

                {
                get
                    {
                    return type;
                    }
                }

            public bool Equals( ServerType other )

                {
                // Equality and hash both depend only on the type, so two instances from the
                // SQLServer property are equal and hash alike.
                return other != null && other.type == this.type;
                }

            public override string ToString()

                {
                // Only Oracle and SQLServer have display text; any other value gives an empty
                // string.
                switch( type )
                    {
                    case ConnectionType.Oracle: return "Oracle Database";
                    case ConnectionType.SQLServer: return "SQL Server Database";
                    default: return "";
                    }
                }

            /// <summary>
            /// Each read returns a new instance, so compare with Equals rather than ==.
            /// </summary>
            public static ServerType SQLServer

                {
                get
                    {
                    return new ServerType( ConnectionType.SQLServer );
                    }
                }

            public static ServerType Oracle

                {
                get
                    {
                    return new ServerType( ConnectionType.Oracle );
                    }
                }

            public override bool Equals( object obj )

                {
                return obj != null && obj is ServerType && ((ServerType)obj).ConnectionType == this.ConnectionType;
                }

            public override int GetHashCode()

                {
                return ConnectionType.GetHashCode();
                }
        }
}
