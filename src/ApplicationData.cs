using System;
using System.IO;

namespace GarraRen
{
    /// <summary>Places of the screensaver's files under the user's application data folder.</summary>
    public static class ApplicationData
    {
        static String Root
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GarraRen"); }
        }

        static String GetFolder(String name)
        {
            var folder = Path.Combine(Root, name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static String GetLogsFolder()
        {
            return GetFolder("logs");
        }

        public static String GetCacheFolder()
        {
            return GetFolder("cache");
        }

        public static String GetSettingsFile()
        {
            return Path.Combine(Root, "settings.xml");
        }
    }
}
