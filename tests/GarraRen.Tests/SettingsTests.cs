using System;
using System.IO;
using Xunit;

namespace GarraRen.Tests
{
    public class SettingsTests
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "GarraRen.Tests", Guid.NewGuid().ToString());

        [Fact]
        public void PersistsIntoMissingFolderAndLoadsBack()
        {
            var file = Path.Combine(folder, "nested", "settings.xml");
            var settings = new ScreenSaverSettings { SlideDelay = 3, SkipLargeImages = false, SlideBufferSize = 255, CacheSlidesInCaseOfEmergency = false };
            settings.Providers.Add(Guid.NewGuid());

            new SettingsSerializer().Persist(settings, file);
            var loaded = new SettingsSerializer().Load(file, ScreenSaverSettings.Parse);

            Assert.Equal(settings.ToXml().ToString(), loaded.ToXml().ToString());
        }

        [Theory]
        [InlineData("300")]
        [InlineData("soon")]
        public void RefusesBadValueAndLoadsDefaults(string slideDelay)
        {
            var file = Path.Combine(folder, "settings.xml");
            var document = new ScreenSaverSettings { SlideDelay = 3 }.ToXml();
            document.Root.Element("slideDelay").Value = slideDelay;
            Directory.CreateDirectory(folder);
            document.Save(file);

            Assert.Null(ScreenSaverSettings.Parse(document));
            Assert.Equal(new ScreenSaverSettings().ToXml().ToString(), new SettingsSerializer().Load(file, ScreenSaverSettings.Parse).ToXml().ToString());
        }

        [Fact]
        public void LoadsDefaultsWhenFileIsMissing()
        {
            var loaded = new SettingsSerializer().Load(Path.Combine(folder, "none.xml"), ScreenSaverSettings.Parse);

            Assert.Equal(new ScreenSaverSettings().ToXml().ToString(), loaded.ToXml().ToString());
        }
    }
}
