using System;
using System.Reflection;
using System.IO;

namespace NETCommon.App
{
    /// <summary>
    /// Class for setting some common references
    /// </summary>
    public class CommonComponentPolicy
    {
        /// <summary>
        /// Makes Init add the resolve handler only once per AppDomain, so repeated calls do not
        /// register it twice.
        /// </summary>
        private static bool init = false;
        private static CommonComponentPolicy current = null;

        private CommonComponentPolicy()
        {
        }

        /// <summary>
        /// Called only when normal probing fails to find an assembly; it looks for "&lt;simple
        /// name&gt;.dll" in the shared GalviVel folder under Common Program Files.
        /// </summary>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                string mayfolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
                mayfolder = Path.Combine(mayfolder, "GalviVel");

                int commaIndex = args.Name.IndexOf(',');
                string fileName = commaIndex > 0 ? args.Name.Substring(0, commaIndex) + ".dll" : args.Name + ".dll";

                string fullName = Path.Combine(mayfolder, fileName);
                return Assembly.LoadFile(fullName);
            }
            catch
            {
                // Returning null lets the runtime report its normal load failure rather than one
                // raised from this handler.
                return null;
            }
        }

        public void Init()
        {
            if (init)
                return;

            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);

            init = true;
        }

        /// <summary>
        /// Lazily created single instance; the check is not locked against threads.
        /// </summary>
        public static CommonComponentPolicy Current
        {
            get
            {
                if (current == null)
                    current = new CommonComponentPolicy();

                return current;
            }
        }
    }
}
