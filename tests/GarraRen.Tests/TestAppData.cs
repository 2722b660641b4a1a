using System;
using System.IO;

namespace GarraRen.Tests
{
    /// <summary>Points ApplicationData at a temporary folder: on Linux .NET takes it from XDG_CONFIG_HOME.</summary>
    static class TestAppData
    {
        static TestAppData()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "GarraRen.Tests", Guid.NewGuid().ToString()));
        }

        public static void Use()
        {
        }
    }
}
