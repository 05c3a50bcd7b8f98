/*
 * Maps the AppConfig section's single required ConfigFolder attribute to a read-write string
 * property.
 */
using System.Configuration;

namespace NETCommon.App
{
    public class AppConfigSection: ConfigurationSection
    {
        [ConfigurationProperty("ConfigFolder", IsRequired = true)]
        public string ConfigFolder
        {
            get { return (string)base["ConfigFolder"]; }
            set { base["ConfigFolder"] = value; }
        }
    }
}
