/*
 * Holds process-wide application state in static fields. The static constructor loads the exe
 * configuration and its AppConfig section once; Init then records the command line and names and,
 * when the stored folder is empty, asks the user for one and saves it. The folder accessors read
 * that section. The autostart pair reads and writes a value named after ApplicationName under the
 * machine-wide Run key, so Init or the ApplicationName setter must run before them.
 */
using System;
using System.Configuration;
using NETCommon.Shell;
using System.Reflection;
using NETCommon.UI.Utils;
using NETCommon.UI.Forms;
using System.Windows.Forms;
using System.IO;

namespace NETCommon.App
{
    public class NETApplication
    {
        private static Configuration config;
        private static AppConfigSection appConfigSection;
        private static CommandLine commandLine;
        private static string applicationName;

        /// <summary>
        /// Any failure opening the configuration or reading the section is swallowed, leaving
        /// config and appConfigSection null; the members below check for that and act as if no
        /// folder were configured.
        /// </summary>
        static NETApplication()
        {
            try
            {
                config = ConfigurationManager.OpenExeConfiguration(Folders.GetEntryAssemblyPath());
                appConfigSection = config.GetSection("AppConfig") as AppConfigSection;
            }
            catch
            {
            }
        }

        public static bool Init(string[] args, string appTitle, string appName)
        {
            commandLine = new CommandLine(args);

            AppMessageBox.Caption = appTitle;
            applicationName = appName;

            // A missing section skips the prompt; only an existing section with an empty
            // ConfigFolder asks the user. On cancel nothing is saved, and false tells the caller
            // to stop starting up.
            if (appConfigSection != null && appConfigSection.ConfigFolder == "")
            {
                ConfigFolderForm dlg = new ConfigFolderForm("");
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                appConfigSection.ConfigFolder = dlg.Folder;
                NETApplication.Configuration.Save();
            }

            return true;
        }

        public static string ApplicationName
        {
            get { return applicationName; }
            set { applicationName = value; }
        }

        public static Configuration Configuration
        {
            get { return config; }
        }

        public static AppConfigSection AppConfigSection
        {
            get { return appConfigSection; }
        }

        public static CommandLine CommandLine
        {
            get { return commandLine; }
        }

        public static string ConfigFolder
        {
            get 
            {
                if (appConfigSection != null)
                {
                    return appConfigSection.ConfigFolder;
                }
                else
                {
                    return "";
                }
            }
            set 
            {
                if (appConfigSection != null)
                {
                    appConfigSection.ConfigFolder = value;
                }
            }
        }

        public static string ExpandedConfigFolder
        {
            get
            {
                // With ApplicationName "Tool", a setting ending in \%APPNAME% ends in \Tool; an
                // unset name removes the token, since String.Replace with null deletes matches.
                return Folders.ReplaceFolderVars(ConfigFolder).Replace("%APPNAME%", applicationName);
            }
        }

        public static void SaveConfiguration()
        {
            if (config != null)
            {
                config.Save();
            }
        }

        public static bool ActivateAnotherInstance(string eventName, IntPtr hwnd, bool showWindow)
        {
            return OneInstance.ActivateAnotherInstance(eventName, hwnd, showWindow);
        }

        public static string GetConfigFolder(bool expand, bool create)
        {
            string configFolder = expand ? ExpandedConfigFolder : ConfigFolder;
            if (create)
            {
                // CreateDirectory does nothing for an existing folder and throws for an empty
                // path, which is what an unloaded configuration yields.
                Directory.CreateDirectory(configFolder);
            }
            return configFolder;
        }

        public static bool GetAutoStart(out bool autoStart)
        {
            autoStart = false;
            try
            {
                // A missing value returns the "" default, which gives false below.
                string val = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Run", applicationName, "");
                val = val.Trim('"');
                // Matching only a prefix lets the stored command carry parameters:
                // "\"C:\App\tool.exe\" /min" trims to C:\App\tool.exe" /min, which still starts
                // with the process path once both are lowercased.
                autoStart = val.ToLower().StartsWith(Folders.GetCurrentProcessPath().ToLower());
                return true;
            }
            catch
            {
                // Any registry error reports failure and leaves autoStart false.
                return false;
            }
        }

        public static bool SetAutoStart(bool autoStart, string param)
        {
            try
            {
                if (autoStart)
                {
                    string path = Folders.GetCurrentProcessPath();
                    path = '"' + path + '"';
                    if (!String.IsNullOrEmpty(param))
                    {
                        path += " " + param;
                    }
                    Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Run", applicationName, path);
                }
                else
                {
                    Microsoft.Win32.RegistryKey run = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                    try
                    {
                        // Deleting an absent value throws; swallowing it lets turning autostart
                        // off succeed when it was already off.
                        run.DeleteValue(applicationName);
                    }
                    catch
                    {
                    }
                    run.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetVersion()
        {
            try
            {
                return Assembly.GetEntryAssembly().GetName().Version.ToString(3);
            }
            catch
            {
                return "";
            }
        }

        public static string GetAppTitleWithVersion()
        {
            // Uses the caption that Init set, for example "Tool (v2.1.5)".
            return AppMessageBox.Caption + " (v" + GetVersion() + ")";
        }
    }
}
