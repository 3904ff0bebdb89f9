using System.Reflection;
using System.IO;
using System.Diagnostics;

namespace FentaNex.Sys.Reflection
{
    // FentaNex.Sys.Reflection.EntryAssembly.Location
    public static class EntryAssembly
    {
        /// <summary>
        /// GetEntryAssembly returns null when called from unmanaged code, and this property then
        /// throws.
        /// </summary>
        public static string Location
        {
            get
            {
                return Assembly.GetEntryAssembly().Location;
            } // End Get 

        } // End Property Location 


        public static string Name
        {
            get
            {
                // The file name without extension is used as the process name for the lookup
                // below.
                return Path.GetFileNameWithoutExtension(Location);
            } // End Get 

        } // End Property Name 


        public static Process[] ProcessesOfThisKind
        {
            get
            {
                // Matching is by name only, so unrelated programs with the same file name are
                // counted too.
                return Process.GetProcessesByName(Name);
            } // End Get 

        } // End Property ProcessesOfThisKind 


        public static bool RunningMoreInstances
        {
            get
            {
                // The current process is among the results, so more than one means another copy is
                // running.
                return ProcessesOfThisKind.Length > 1;
            } // End Get 

        } // End Property RunningMoreInstances 

    } // End Class EntryAssembly 

} // End Namespace FentaNex.Sys.Reflection 
