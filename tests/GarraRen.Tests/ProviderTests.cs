using System.Linq;
using GarraRen.Parsing.Raw;
using Xunit;

namespace GarraRen.Tests
{
    public class ProviderTests
    {
        [Theory]
        [InlineData("Demotywatory.pl",
            "<div class=\"demotivator\" id=\"demot1\"><h1 class=\"demot\">First</h1><div id=\"demotivatorImage\"><img class=\"demot\" src=\"http://demotywatory.pl/t/1.jpg\" bigurl=\"http://demotywatory.pl/b/1.jpg\"></div></div>"
            + "<div class=\"demotivator\" id=\"demot2\"><h1 class=\"demot\">No picture</h1><div id=\"demotivatorImage\"></div></div>",
            "First http://demotywatory.pl/t/1.jpg http://demotywatory.pl/b/1.jpg")]
        [InlineData("Demotivatoren.com",
            "<div class=\"demot\"><h3>Erste</h3><div class=\"demotimg\"><img src=\"http://demotivatoren.com/1.jpg\"></div></div>"
            + "<div class=\"demot\"><h3>Ohne Bild</h3><div class=\"demotimg\"></div></div>",
            "Erste http://demotivatoren.com/1.jpg http://demotivatoren.com/1.jpg")]
        [InlineData("DemotivatorSite.com",
            "<div id=\"image-box\"><img src=\"http://demotivatorsite.com/1.jpg\"></div><div id=\"image-box\"><p>none</p></div>",
            " http://demotivatorsite.com/1.jpg http://demotivatorsite.com/1.jpg")]
        public void FindsSlidesInSiteMarkup(string name, string body, string expected)
        {
            var providers = new ProviderRepository().GetAvailableProviders();
            var provider = providers.Single(x => x.Name == name);

            var slides = provider.FindSlides(HDocumentFactory.Create("<html><body>" + body + "</body></html>"));

            Assert.Equal(3, providers.Length);
            Assert.Equal(new[] { expected }, slides.Select(x => x.Title + " " + x.Thumbnail.Uri + " " + x.Image.Uri));
            Assert.All(slides, x => Assert.Equal(provider.Id, x.ProviderId));
        }
    }
}
