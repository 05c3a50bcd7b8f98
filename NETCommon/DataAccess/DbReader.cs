/*
 * Wraps a DbDataReader and reads columns by name, returning a caller-supplied default when the
 * value is database null. GetOrdinal is looked up on each call, so a wrong column name throws
 * instead of returning the default.
 */
using System;
using System.Text;
using System.Data.Common;

namespace NETCommon.DataAccess
{
    /// <summary>
    /// 对DataReader简单封装，支持根据列名读值
    /// </summary>
    public class DbReader : IDisposable
    {
        private DbDataReader dbr;
        public DbReader(DbDataReader dbr)
        {
            this.dbr = dbr;
        }

        /// <summary>
        /// 读取指定列的值，根据列名
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public string GetString(string columnName, string defaultValue)
        {
            if (dbr.IsDBNull(dbr.GetOrdinal(columnName)))
            {
                return defaultValue;
            }
            // The column must hold a string; other types throw instead of being converted.
            return dbr.GetString(dbr.GetOrdinal(columnName));
        }

        public int GetInt32(string columnName, int defaultValue)
        {
            if (dbr.IsDBNull(dbr.GetOrdinal(columnName)))
            {
                return defaultValue;
            }
            // Convert.ToInt32 accepts any numeric column type and rounds a fractional value to
            // even, so 2.5 gives 2 and 3.5 gives 4.
            return System.Convert.ToInt32(dbr.GetValue(dbr.GetOrdinal(columnName)));
        }

        public DateTime GetDateTime(string columnName, DateTime defaultValue)
        {
            if (dbr.IsDBNull(dbr.GetOrdinal(columnName)))
            {
                return defaultValue;
            }
            return dbr.GetDateTime(dbr.GetOrdinal(columnName));
        }

        public bool Read()
        {
            return dbr.Read();
        }

        public bool NextResult(){
            return dbr.NextResult();
        }

        public void Close()
        {
            dbr.Close();
        }

        public DbDataReader Reader
        {
            get {
                return dbr;
            }
        }

        public bool IsDBNull(string columnName)
        {
            return dbr.IsDBNull(dbr.GetOrdinal(columnName));
        }

        /// <summary>
        /// Errors from Close and Dispose are ignored, and dbr is set to null so a second Dispose
        /// does nothing.
        /// </summary>
        public void Dispose()
        {
            if (dbr != null)
            {
                try
                {
                    dbr.Close();
                }
                catch { }
                try
                {
                    dbr.Dispose();
                }
                catch { }
                dbr = null;
            }
        }
    }
}
