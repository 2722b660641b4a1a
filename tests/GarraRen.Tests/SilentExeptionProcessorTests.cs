/*
 * Checks that SilentExeptionProcessor.Process writes the exception's message into a log file that
 * was not there before the call.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace GarraRen.Tests
{
    public class SilentExeptionProcessorTests
    {
        [Fact]
        public void WritesMessageIntoNewLogFile()
        {
            // The empty call runs TestAppData's static constructor, which sets XDG_CONFIG_HOME
            // before the logs folder is first looked up.
            TestAppData.Use();
            var before = Directory.GetFiles(ApplicationData.GetLogsFolder());

            SilentExeptionProcessor.Process(new InvalidOperationException("page failed"));

            // The slideshow's tests may log their own failures beside it.
            var written = Directory.GetFiles(ApplicationData.GetLogsFolder()).Except(before).Select(File.ReadAllText);
            Assert.Contains("page failed", written);
        }
    }
}
