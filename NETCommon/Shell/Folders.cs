/*
 * Static helpers that return well-known paths: the entry assembly, the running executable, special
 * folders from Environment, the shared GalviVel folder and the temp folder. ReplaceFolderVars uses
 * them to expand %NAME% placeholders in a template string.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.IO;

namespace NETCommon.Shell
{
    public static class Folders
    {
        public static string GetEntryAssemblyPath()
        {
            return new Uri(Assembly.GetEntryAssembly().GetName().CodeBase).LocalPath;
        }

        public static string GetEntryAssemblyFolder()
        {
            return Path.GetDirectoryName(GetEntryAssemblyPath());
        }

        public static string GetCurrentProcessFolder()
        {
            // Returns the directory of the process's main module, which can differ from
            // GetEntryAssemblyFolder when another executable hosts the entry assembly.
            return Path.GetDirectoryName(GetCurrentProcessPath());
        }

        public static string GetCurrentProcessPath()
        {
            return Process.GetCurrentProcess().MainModule.FileName;
        }

        public static string GetAppDataFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        public static string GetCommonAppDataFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        public static string GetMyDocumentsFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        public static string GetDesktopFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        }

        /// <summary>
        /// Same GalviVel folder that CommonComponentPolicy probes for assemblies; with create set
        /// to true it is made when missing.
        /// </summary>
        public static string GetGalviVelFolder(bool create)
        {
            // The path is built with a literal backslash, not Path.Combine; both give the same
            // path on Windows.
            string mayFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + "\\GalviVel";

            // CreateDirectory runs only when create is true and the folder does not exist yet.
            if(create && !Directory.Exists(mayFolder))
                Directory.CreateDirectory(mayFolder);

            return mayFolder;
        }


        public static string GetGalviVelFolder()
        {
            return GetGalviVelFolder(false);
        }

        public static string GetTempFolder()
        {
            return Path.GetTempPath();
        }

        public static string ReplaceFolderVars(string template)
        {
            // Each Replace works on the result of the one before it, and every folder getter is
            // called even when its placeholder is not in the template. Matching is case-sensitive,
            // so %temp_folder% stays as it is. The GalviVel folder is looked up without being
            // created, and a null template throws. For example, %PROCESS_FOLDER%\log.txt becomes
            // the executable's directory followed by \log.txt.
            return template.Replace("%PROCESS_PATH%", Folders.GetCurrentProcessPath())
                   .Replace("%PROCESS_FOLDER%", Folders.GetCurrentProcessFolder())
                   .Replace("%USER_APPDATA_FOLDER%", Folders.GetAppDataFolder())
                   .Replace("%COMMON_APPDATA_FOLDER%", Folders.GetCommonAppDataFolder())
                   .Replace("%MYDOCUMENTS_FOLDER%", Folders.GetMyDocumentsFolder())
                   .Replace("%DESKTOP_FOLDER%", Folders.GetDesktopFolder())
                   .Replace("%GALVIVEL_FOLDER%", Folders.GetGalviVelFolder())
                   .Replace("%TEMP_FOLDER%", Folders.GetTempFolder())
                   .Replace("%PROGRAM_FILES_FOLDER%", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles))
                   ;
        }
    }
}
