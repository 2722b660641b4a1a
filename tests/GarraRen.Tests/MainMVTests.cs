using System;
using System.Net;
using System.Threading;
using GarraRen.ScreenSaver.Models;
using Sites;
using Xunit;

namespace GarraRen.Tests
{
    public class MainMVTests
    {
        static readonly Guid DemotywatoryPl = new Guid("{9D3C4EBC-4095-4E6F-A9CF-77F9A52774AE}");
        static readonly Guid DemotivatorenCom = new Guid("{C1AF01C3-2A13-4D48-B25D-68E129E8307C}");

        public MainMVTests()
        {
            TestAppData.Use();
        }

        static Server StartSites(bool skipLargeImages, Guid provider)
        {
            var settings = new ScreenSaverSettings { SlideDelay = 1, SkipLargeImages = skipLargeImages, CacheSlidesInCaseOfEmergency = true };
            settings.Providers.Add(provider);
            new SettingsSerializer().Persist(settings, ApplicationData.GetSettingsFile());
            var server = new Server(0);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);
            return server;
        }

        static Demotywator NextSlide(MainMV slideshow, Demotywator shown)
        {
            Assert.True(SpinWait.SpinUntil(() => slideshow.Current != null && slideshow.Current != shown, TimeSpan.FromSeconds(10)));
            return slideshow.Current;
        }

        static void AssertShowsPictureOf(MainMV slideshow, bool large)
        {
            var number = Array.IndexOf(Server.Titles, slideshow.Current.Title);
            Assert.Equal(Server.Picture(number, large), slideshow.Picture);
        }

        [Theory]
        [InlineData(true, false, true)]
        [InlineData(false, false, false)]
        [InlineData(true, true, false)]
        public void ShowsChosenProvidersSlidesWithTheirPictures(bool fullScreen, bool skipLargeImages, bool large)
        {
            using (StartSites(skipLargeImages, DemotywatoryPl))
            using (var slideshow = new MainMV(fullScreen))
            {
                var first = NextSlide(slideshow, null);
                AssertShowsPictureOf(slideshow, large);
                var second = NextSlide(slideshow, first);
                AssertShowsPictureOf(slideshow, large);

                Assert.Equal(new[] { DemotywatoryPl, DemotywatoryPl }, new[] { first.ProviderId, second.ProviderId });
            }
        }

        [Fact]
        public void ShowsCachedSlidesWithoutNetworkAndStopsOnDispose()
        {
            using (StartSites(false, DemotivatorenCom))
            using (var slideshow = new MainMV(true))
            {
                Assert.Equal(DemotivatorenCom, NextSlide(slideshow, null).ProviderId);
            }

            using (var slideshow = new MainMV(true))
            {
                NextSlide(slideshow, null);
                var number = Array.IndexOf(Server.Titles, slideshow.Current.Title);
                Assert.Contains(slideshow.Picture, new[] { Server.Picture(number, true), Server.Picture(number, false) });

                slideshow.Dispose();
                var shown = slideshow.Current;
                Thread.Sleep(2500);
                Assert.Same(shown, slideshow.Current);
            }
        }
    }
}
