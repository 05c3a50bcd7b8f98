/*
 * Runs SQL on one connection it is given, optionally inside a single transaction it holds. Every
 * Execute method goes through PrepareCommand, which builds the command, binds parameters from
 * parallel name and value arrays, rewrites names for Oracle and attaches the current transaction.
 * A transaction runs BeginTransaction, then CommitTransaction or RollbackTransaction, then
 * EndTransaction or Dispose before another BeginTransaction. ParseBatch splits a script into
 * statements at "go" lines.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OracleClient;
using System.Data;

namespace NETCommon.DataAccess
{
    public class DbExecuteCommand:IDisposable
    {
        /// <summary>
        /// Not owned by this class: Dispose never closes it.
        /// </summary>
        private DbConnection connection;
        /// <summary>
        /// Set by BeginTransaction and cleared only by EndTransaction; while it is set, every
        /// prepared command joins it.
        /// </summary>
        private DbTransaction tran;

        public DbExecuteCommand(DbConnection connection)
        {
            this.connection = connection;
        }

        public DbCommand PrepareCommand(string commandText, CommandType commandType, string[] paramNames, object[] paramValues)
        {
            DbCommand cmd = connection.CreateCommand();
            cmd.CommandText = commandText;
            cmd.CommandType = commandType;
            // Parameters are bound only when both arrays are given and have the same length.
            // Otherwise the command runs with no parameters and no error is raised.
            if (paramNames != null && paramValues != null && paramNames.Length == paramValues.Length) {
                for (int i = 0; i < paramNames.Length; i++) {
                    DbParameter param =null;
                    string paramName = paramNames[i];
                    // Oracle uses ':' markers, so each name is rewritten in both the text and the
                    // parameter. Example: "@id" becomes ":parid" in the command text, and the
                    // parameter is named "parid".
                    if (cmd is OracleCommand)
                    {
                        paramName = paramName.TrimStart('@');
                        paramName = ":par" + paramName;
                        // Replace changes every occurrence of the name anywhere in the text.
                        cmd.CommandText = cmd.CommandText.Replace(paramNames[i], paramName);

                        string name = paramName.TrimStart(':');
                        // A null value is sent as DBNull so the database receives SQL NULL.
                        param = new OracleParameter(name, paramValues[i] == null ? DBNull.Value : paramValues[i]);
                    }
                    else
                    {
                        param = cmd.CreateParameter();
                        param.ParameterName = paramName;
                        param.Value = paramValues[i] == null ? DBNull.Value : paramValues[i];
                    }
                    cmd.Parameters.Add(param);
                }
            }
            if (tran != null)
            {
                cmd.Transaction = tran;
            }
            return cmd;
        }

        /// <summary>
        /// The command is not disposed here because the returned DbReader still reads through it;
        /// dispose the DbReader when done.
        /// </summary>
        public DbReader ExecuteReader(string commandText, CommandType commandType, CommandBehavior commandBehavior, string[] paramNames, object[] paramValues)
        {
            DbCommand cmd=PrepareCommand(commandText,commandType,paramNames,paramValues);            
            return new DbReader(cmd.ExecuteReader(commandBehavior));
        }

        public DbReader ExecuteReader(string commandText)
        {
            return ExecuteReader(commandText, CommandType.Text, CommandBehavior.Default,null,null);
        }

        public DbReader ExecuteReader(string commandText, string[] paramNames, object[] paramValues)
        {
            return ExecuteReader(commandText,CommandType.Text,CommandBehavior.Default,paramNames,paramValues);
        }

        public object ExecuteScalar(string commandText, CommandType commandType, string[] paramNames, object[] paramValues)
        {
            // The command is disposed once the result is returned.
            using (DbCommand cmd = PrepareCommand(commandText, commandType, paramNames, paramValues))
                return cmd.ExecuteScalar();
        }

        public object ExecuteScalar(string commandText, CommandType commandType)
        {
            return ExecuteScalar(commandText, commandType, null, null);
        }

        public object ExecuteScalar(string commandText)
        {
            return ExecuteScalar(commandText, CommandType.Text);
        }

        public int ExecuteNonQuery(string commandText, CommandType commandType, string[] paramNames, object[] paramValues)
        {
            using (DbCommand cmd = PrepareCommand(commandText, commandType, paramNames, paramValues))
                return cmd.ExecuteNonQuery();
        }

        public int ExecuteNonQuery(string commandText, string[] paramNames, object[] paramValues)
        {
            return ExecuteNonQuery(commandText, CommandType.Text, paramNames, paramValues);
        }

        /// <summary>
        /// Only one transaction at a time: a second call throws until EndTransaction has cleared
        /// the first.
        /// </summary>
        public void BeginTransaction()
        {
            if (tran != null)
            {
                throw new InvalidOperationException();
            }
            tran=connection.BeginTransaction();
        }

        /// <summary>
        /// Leaves tran set, so EndTransaction must still be called before a new transaction can
        /// begin.
        /// </summary>
        public void CommitTransaction()
        {
            if (tran == null)
            {
                throw new InvalidOperationException();
            }
            tran.Commit();
        }        

        public void RollbackTransaction()
        {
            if (tran == null)
            {
                throw new InvalidOperationException();
            }
            tran.Rollback();
        }

        /// <summary>
        /// The finally clears tran even if disposing it throws, so BeginTransaction works again
        /// afterwards.
        /// </summary>
        public void EndTransaction()
        {
            
            try
            {
                if (tran != null)
                {
                    tran.Dispose();
                }
            }
            finally {
                tran = null;
            }
        }

        public void Dispose()
        {
            EndTransaction();            
        }
       
        /// <summary>
        /// A line equal to "go" in any letter case, with no surrounding spaces, ends a statement
        /// and is dropped; empty statements are skipped. Example: "a\ngo\nGO\nb" gives "a\r\n" and
        /// "b\r\n".
        /// </summary>
        public static string[] ParseBatch(string batch)
        {
            System.IO.StringReader reader = new System.IO.StringReader(batch);
            string buffer="";
            string line=null;
            List<string> sqlStrings = new List<string>();
            while ((line = reader.ReadLine()) != null)
            {
                if (line.ToLower() == "go")
                {
                    if (buffer != "")
                    {
                        sqlStrings.Add(buffer);
                    }
                    buffer = "";
                }
                else
                {
                    // Each kept line gets "\r\n" appended, whatever its original line ending was.
                    buffer = buffer + line + "\r\n";
                }
            }
            if (buffer != "")
            {
                sqlStrings.Add(buffer);
            }

            return sqlStrings.ToArray();

        }
    }

    

    
}
