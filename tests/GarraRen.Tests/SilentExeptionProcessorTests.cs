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
            TestAppData.Use();
            var before = Directory.GetFiles(ApplicationData.GetLogsFolder());

            SilentExeptionProcessor.Process(new InvalidOperationException("page failed"));

            var written = Directory.GetFiles(ApplicationData.GetLogsFolder()).Except(before).Single();
            Assert.Equal("page failed", File.ReadAllText(written));
        }
    }
}
