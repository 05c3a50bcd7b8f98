/*
 * Owns one DbConnection, opens it on demand, and closes and disposes it on Dispose. The static
 * factories build a SQL Server or Oracle connection string, either from separate values or from a
 * DbConnectionConfig, and wrap the new connection. CreateDbExecuteCommand hands the opened
 * connection to a DbExecuteCommand, which runs commands on it but never closes it. The manager
 * must therefore be disposed after the commands it creates.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.OracleClient;
using System.Data;

namespace NETCommon.DataAccess{
    public class DbConnectionManager:IDisposable
    {
        DbConnection connection;
        public DbConnectionManager(DbConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Opening is lazy. With open false the connection is returned in whatever state it is in.
        /// With open true a closed connection is opened and an already open one is left alone. A
        /// null connection gives null.
        /// </summary>
        public DbConnection GetConnection(bool open)
        {
            if (connection == null)
            {
                return null;
            }
            if (open&& connection.State!= ConnectionState.Open)
            {
                connection.Open();
            }
            return connection;
        }

        /// <summary>
        /// The connection is opened here, before the command object exists, so connection errors
        /// surface from this call.
        /// </summary>
        public DbExecuteCommand CreateDbExecuteCommand()
        {
            return new DbExecuteCommand(GetConnection(true));
        }

        /// <summary>
        /// Errors from Close are swallowed so that Dispose still runs; the Dispose call itself is
        /// not guarded.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (connection != null)
                {
                    if (connection.State != ConnectionState.Closed)
                    {
                        connection.Close();
                    }
                }
            }
            catch { }            
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        /// <summary>
        /// Uses Windows integrated security; no user or password goes into the string.
        /// </summary>
        public static DbConnectionManager CreateSQLServer(string server, string initialCatalog)
        {
            return CreateSQLServer(server, initialCatalog, true, null, null);
        }

        /// <summary>
        /// Uses SQL Server authentication with the given login.
        /// </summary>
        public static DbConnectionManager CreateSQLServer(string server, string initialCatalog, string userName, string password)
        {
            return CreateSQLServer(server, initialCatalog, false, userName, password);
        }

        public static DbConnectionManager CreateSQLServer(string server, string initialCatalog, bool integratedSecurity, string userName, string password)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server;
            builder.InitialCatalog = initialCatalog;
            builder.IntegratedSecurity = integratedSecurity;
            // Credentials are set only when integrated security is off.
            if (!builder.IntegratedSecurity)
            {
                builder.UserID = userName;
                builder.Password = password;
            }
            SqlConnection conn = new SqlConnection (builder.ToString());
            return new DbConnectionManager(conn);
        }

        public static DbConnectionManager CreateOracle(string server, string initialCatalog, string userName, string password)
        {
            // The port is fixed at 1521 and initialCatalog becomes the service name. The builder
            // quotes each value, so a ';' in an argument stays inside its own value.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["Data Source"] = string.Format (@"(DESCRIPTION=
                         (ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST={0})(PORT=1521)))
                         (CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME={1})))",server,initialCatalog);
            builder["User Id"] = userName;
            builder["Password"] = password;
            OracleConnection conn = new OracleConnection(builder.ToString());
            return new DbConnectionManager(conn);
        }

        /// <summary>
        /// Oracle ignores integratedSecurity. A type other than SQLServer or Oracle returns null
        /// instead of throwing.
        /// </summary>
        public static DbConnectionManager CreateConnection(
            ConnectionType connectionType, 
            string server,
            string initialCatalog,
            bool integratedSecurity,
            string userName,
            string password)
        {
            if (connectionType == ConnectionType.SQLServer)
            {
                return CreateSQLServer(server, initialCatalog, integratedSecurity, userName, password);
            }
            else if (connectionType == ConnectionType.Oracle)
            {
                return CreateOracle(server, initialCatalog, userName, password);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Database is passed as initialCatalog, which the Oracle path uses as the service name.
        /// </summary>
        public static DbConnectionManager CreateConnection(DbConnectionConfig connectionConfig)
        {
            return CreateConnection(
                connectionConfig.ConnectionType,
                connectionConfig.Server,
                connectionConfig.Database,
                connectionConfig.IntegratedSecurity,
                connectionConfig.UserName,
                connectionConfig.Password);
        }
    }
}
