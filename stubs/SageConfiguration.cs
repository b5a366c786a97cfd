// Stand-in for the suite's configuration library (Sage.Configuration): where the suite's shared
// folder is, read from the same registry value that the messaging hub reads.
using System.IO;
using Microsoft.Win32;

namespace Sage.Configuration
{
    public static class Paths
    {
        public const string RegistryKey = @"SOFTWARE\Solvinor\General";
        public const string RegistryValue = "Application Data Directory";

        /// <summary>
        /// The "Shared" folder under the registry's Application Data Directory, or null when the
        /// value is missing.
        /// </summary>
        public static string SharedFolder
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryKey))
                {
                    string directory = key == null ? null : (string)key.GetValue(RegistryValue);
                    return directory == null ? null : Path.Combine(directory, "Shared");
                }
            }
        }
    }
}
