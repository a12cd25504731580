/*
 * Builds the per-user settings file path for the running program under the roaming application
 * data folder, optionally creating its folder first so the caller can write the file at once.
 */
using System;
using System.IO;
using System.Reflection;

namespace ProcessTemplate
{
    public class AppSettings 
    {
        public static string GetSettingsFilePath(bool bCreateFolderIfNotExist)
        {
            // The program name is the entry assembly's first module file name without extension,
            // so renaming the executable changes where settings are looked for.
            string appName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().GetModules(false)[0].FullyQualifiedName);
            string path = GetUserSettingsPath(appName);
            if (bCreateFolderIfNotExist)
            {
                string directoryName = Path.GetDirectoryName(path);
                if (!Directory.Exists(directoryName)) Directory.CreateDirectory(directoryName);
            }
            return path;
        }

        private static string GetUserSettingsPath(string appName)
        {
            // Example: for app "Foo" this gives %APPDATA%\ZalriTra\Kouteizu\Foo\Foo.settings.
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ZalriTra\Kouteizu\" + appName + @"\" + appName + ".settings";
        }

    }   // class AppSettings
}
