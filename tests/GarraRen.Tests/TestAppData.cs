using System;
using System.IO;

namespace GarraRen.Tests
{
    /// <summary>Points ApplicationData at a temporary folder: on Linux .NET takes it from XDG_CONFIG_HOME.</summary>
    static class TestAppData
    {
        static TestAppData()
        {
            var folder = Path.Combine(Path.GetTempPath(), "GarraRen.Tests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }

        public static void Use()
        {
        }
    }
}
