using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using NETCommon.Shell;

namespace NETCommon.Variables
{
    /// <summary>
    /// Replaces variables by values in string templates
    /// </summary>
    public class VariableSolver
    {
        /// <summary>
        /// Keys are matched case-insensitively, so "wsname" and "WSNAME" address the same variable;
        /// Set replaces a value while Add appends a second one.
        /// </summary>
        private NameValueCollection vars;
        private string varEncloseBegin = "%";
        private string varEncloseEnd = "%";

        private Dictionary<string, string> dictFolders = new Dictionary<string, string>();

        public VariableSolver()
        {
            vars = new NameValueCollection();
        }

        /// <summary>
        /// Initialization and standard variables prefilling
        /// </summary>
        /// <param name="addStandardVariables">if true, prefills variables with standard values</param>
        public VariableSolver(bool addStandardVariables)
            : this()
        {
            if (addStandardVariables)
            {
                vars.Add("WSNAME", Environment.MachineName);
                vars.Add("NTUSER", Environment.UserName);
                // DATE and TIME are captured once here, so a long-lived solver keeps returning the
                // moment it was constructed.
                vars.Add("DATE", DateTime.Now.ToString("yyyy/MM/dd"));
                vars.Add("TIME", DateTime.Now.ToString("HH:mm:ss"));
            }
        }

        /// <summary>
        /// Initialization and standard variables prefilling
        /// </summary>
        /// <param name="addStandardVariables">if true, prefills variables with standard time related and user related values</param>
        /// <param name="addStandardFolderVariables">if true, prefills variables with standard folder paths</param>
        public VariableSolver(bool addStandardVariables, bool addStandardFolderVariables)
            : this(addStandardVariables)
        {
            // Folder names are recorded in dictFolders so Solve can keep their path separators
            // when cleaning file-name characters.
            if (addStandardFolderVariables)
            {
                // dictionary of folder variables, for checking
                dictFolders["PROCESS_FOLDER"] = this["PROCESS_FOLDER"] = Folders.GetCurrentProcessFolder();
                dictFolders["USER_APPDATA_FOLDER"] = this["USER_APPDATA_FOLDER"] = Folders.GetAppDataFolder();
                dictFolders["COMMON_APPDATA_FOLDER"] = this["COMMON_APPDATA_FOLDER"] = Folders.GetCommonAppDataFolder();
                dictFolders["MYDOCUMENTS_FOLDER"] = this["MYDOCUMENTS_FOLDER"] = Folders.GetMyDocumentsFolder();
                dictFolders["DESKTOP_FOLDER"] = this["DESKTOP_FOLDER"] = Folders.GetDesktopFolder();
                // The variable name is used exactly as written; templates must spell it the same
                // way.
                dictFolders["MAYCOMPUTER_FOLDER"] = this["MAYCOMPUTER_FOLDER"] = Folders.GetGalviVelFolder();
                dictFolders["TEMP_FOLDER"] = this["TEMP_FOLDER"] = Folders.GetTempFolder();
                dictFolders["PROGRAM_FILES_FOLDER"] = this["PROGRAM_FILES_FOLDER"] = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }
        }

        /// <summary>
        /// Returns template where all unresolved variables are replaced
        /// with the specified strings
        /// </summary>
        /// <param name="template">template</param>
        /// <param name="with">replacement string</param>
        /// <returns>resulting string</returns>
        public static string ReplaceMissingVariables(string template, string with)
        {
            // Always uses a literal '%' pair, not the instance enclose strings, so it only matches
            // templates that use the default delimiters.
            int encBpos = -1;
            int encEpos = -1;

            // Each pass removes one %...% pair, so the loop ends; an unpaired trailing '%' stops
            // it and is left in place. Example: "a%X%b%" with "_" gives "a_b%".
            while (true)
            {
                //find beginning of a variable
                encBpos = template.IndexOf('%');
                if (encBpos < 0) break;

                //find end of variable
                encEpos = template.IndexOf('%', encBpos + 1);
                if (encEpos < 0) break;

                //found missing variable, replace
                template = template.Substring(0, encBpos) + with + template.Substring(encEpos + 1);
            }

            return template;
        }

        /// <summary>
        /// Returns a string template with all variables replaced with values
        /// </summary>
        /// <param name="template">template</param>
        /// <param name="replaceWith">replace missing variables with</param>
        /// <returns></returns>
        public string Solve(string template, string replaceWith, bool replaceInvalidFileNameChars)
        {
            // Values are cleaned only when replaceInvalidFileNameChars is set, with replaceWith as
            // the replacement.
            return Solve(template, replaceInvalidFileNameChars, replaceWith, true);
        }

        /// <summary>
        /// Returns a string template with all variables replaced with values
        /// </summary>
        /// <param name="template">template</param>
        /// <param name="replaceInvalidFileNameChars"></param>
        /// <param name="replacement"></param>
        /// <param name="isFileName"></param>
        /// <returns></returns>
        public string Solve(string template, bool replaceInvalidFileNameChars, string replacement, bool isFileName)
        {
            string result = template;

            // Replacement follows the collection's key order, so a value that itself contains
            // %NAME% is only expanded if NAME comes later in that order.
            foreach (string varName in vars.AllKeys)
            {
                string val = vars[varName];
                // Folder variables are cleaned with isFileName false so a full path keeps its
                // separators; other values use the caller's isFileName. The lookup upper-cases the
                // name because dictFolders keys are upper case and compared case-sensitively.
                if (replaceInvalidFileNameChars) val = FileName.ReplaceNotAllowed(val, replacement, dictFolders.ContainsKey(varName.ToUpper()) ? false : isFileName);
                // String.Replace is case-sensitive, so the template must use the key's stored
                // spelling even though the lookup itself ignores case.
                result = result.Replace(varEncloseBegin + varName + varEncloseEnd, val);
            }

            return result;
        }

        /// <summary>
        /// Returns a string template with all variables replaced with values
        /// </summary>
        /// <param name="template">template</param>
        /// <returns></returns>
        public string Solve(string template)
        {
            // No cleaning is done here, so values are inserted verbatim.
            return Solve(template, false, "", true);
        }

        /// <summary>
        /// Adds a variable
        /// </summary>
        /// <param name="name">variable name</param>
        /// <param name="value">variable value</param>
        public void SetVariable(string name, string value)
        {
            // Set overwrites any existing value, or adds the key if it is absent.
            vars.Set(name, value);
        }

        /// <summary>Gets or sets a value of a variable.
        /// </summary>
        public string this[string name]
        {
            get { return vars[name]; }
            set { SetVariable(name, value); }
        }

        /// <summary>Read-only variables
        /// </summary>
        public NameValueCollection NameValues
        {
            // Returns the live collection, so callers can still change it despite the "read-only"
            // summary.
            get { return vars; }
        }

        /// <summary>Set the values of the whole NameValues collection. Added 1.1.2.18.
        /// </summary>
        public void SetVariables(NameValueCollection variables)
        {
            // Existing keys are overwritten and other keys are kept; this merges rather than
            // replaces.
            foreach (string key in variables.AllKeys)
            {
                SetVariable(key, variables[key]);
            }
        }
    }
}
