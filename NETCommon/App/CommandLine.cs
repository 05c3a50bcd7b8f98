/*
 * Parses command-line arguments of the form key=value into a case-insensitive lookup and returns
 * them as typed values. The constructor does all parsing once. Each getter reads the stored string
 * through GetOption and converts it, falling back to the caller's default when the key is absent
 * or the conversion throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NETCommon.App
{
    public class  CommandLine
    {
        private string[] args;
        /// <summary>
        /// Keys are stored lower-cased, so every lookup lowercases its key too; values are raw
        /// strings, empty for a bare flag.
        /// </summary>
        private Dictionary<string, string> values;
        private char sep = '/';

        public CommandLine(string[] args, char sep)
        {
            this.args = args;
            this.sep = sep;
            values = new Dictionary<string, string>();

            foreach (var arg in args)
            {
                // Only the first two pieces are used, so text after a second '=' is dropped; for
                // example "/path=a=b" stores "a".
                var words = arg.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0)
                {
                    // TrimStart removes any number of leading separators, so "/res" and "//res"
                    // both become "res"; a later duplicate key overwrites an earlier one.
                    string key = words[0].TrimStart(sep);
                    values[key.ToLower()] = (words.Length > 1) ? words[1].Trim('"') : "";
                }
            }
        }

        public CommandLine(string[] args)
            : this(args, '/')
        {
        }

        public bool IsOptionExists(string key)
        {
            return values.ContainsKey(key.ToLower());
        }
        /// <summary>
        /// Returns the stored string when present, otherwise the default object unchanged, so the
        /// typed getters convert either one the same way.
        /// </summary>
        public object GetOption(string key, object defaultValue)
        {
            string value = null;
            if (!values.TryGetValue(key.ToLower(), out value))
                return defaultValue;

            return value;
        }

        public string GetString(string key, string defaultValue)
        {
            try
            {
                return Convert.ToString(GetOption(key, defaultValue));
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Uses the current culture; a value such as "abc" or an empty bare flag makes Convert
        /// throw, and the default is returned.
        /// </summary>
        public int GetInt32(string key, int defaultValue)
        {
            try
            {
                return Convert.ToInt32(GetOption(key, defaultValue));
            }
            catch
            {
                return defaultValue;
            }
        }
        public DateTime GetDateTime(string key, DateTime defaultValue)
        {
            try
            {
                return Convert.ToDateTime(GetOption(key, defaultValue));
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// The enum type comes from the default value, and names match case-insensitively; unlike
        /// the other getters, an unknown name is not caught, so Enum.Parse throws.
        /// </summary>
        public Enum GetEnum(string key, Enum defaultValue)
        {
            return (Enum)Enum.Parse(defaultValue.GetType(), GetString(key, defaultValue.ToString()), true);
        }
        /// <summary>
        /// Converted with the invariant culture, so a dot is the decimal separator whatever the
        /// current locale is.
        /// </summary>
        public float GetFloat(string key, float defaultValue)
        {
            try
            {
                return (float)Convert.ToDouble(GetOption(key, defaultValue), CultureInfo.InvariantCulture);
            }
            catch
            {
                return defaultValue;
            }
        }
        public bool GetBool(string key, bool defaultValue)
        {
            try
            {
                return Convert.ToBoolean(GetOption(key, defaultValue), CultureInfo.InvariantCulture);
            }
            catch
            {
                return defaultValue;
            }
        }
    }
}
