using System.Linq;
using System.Xml.Linq;
using GarraRen.Parsing.Raw;
using Xunit;

namespace GarraRen.Tests
{
    public class HDocumentFactoryTests
    {
        const string Page = "<!DOCTYPE html><html><head><script>if (a < b) go();</script></head><body>"
            + "<div id=\"box\" class=\"demot\"><h1>Title &amp; more</h1><p>first<img src=\"a.png\"><p>second<br/></div>"
            + "<!-- note --><div class=\"other\"><a href=\"x?a=1&amp;b=2\">link</a></div></body></html>";

        [Fact]
        public void ParsesPageIntoSearchableTree()
        {
            var document = HDocumentFactory.Create(Page);

            Assert.Equal(new[] { "div", "div", "a" }, document.Descendants("div", "a").Select(x => x.Tag));
            Assert.Equal("x?a=1&b=2", document.Descendants("a").Single().Attributes["href"]);
            Assert.Null(document.Descendants("a").Single().Attributes["id"]);
            Assert.Equal("other", document.Descendants("div", x => x.Name == "class" && x.Value == "other").Single().Attributes["class"]);
            Assert.Equal(new[] { "Title & more", "first", "second", "link" }, document.Descendants<HText>().Select(x => x.Value));
            Assert.Equal("if (a < b) go();", document.Descendants<HScript>().Single().Content);

            var image = document.Descendants("img").Single();
            Assert.Equal("p", ((HTag)image.Owner).Tag);
            Assert.Equal(new[] { "box" }, image.Ancestors("div", x => x.Name == "id").Select(x => x.Attributes["id"]));
            Assert.Empty(image.Ancestors("div", x => x.Name == "class" && x.Value == "other"));

            var box = document.Descendants("div").First();
            Assert.Equal(new[] { "h1", "p", "p" }, box.Children.OfType<HTag>().Select(x => x.Tag));
            Assert.Equal(new[] { "p", "p" }, box.Children.OfType<HTag>().First().Nexts<HTag>().Select(x => x.Tag));
            Assert.Equal(" note ", box.Nexts<HComment>().Single().Text);
        }

        [Fact]
        public void WritesTreeAsXml()
        {
            var xml = ((XDocument)HDocumentFactory.Create(Page).ToXml()).ToString(SaveOptions.DisableFormatting);

            Assert.Equal("<document><html><head><script><![CDATA[if (a < b) go();]]></script></head><body>"
                + "<div id=\"box\" class=\"demot\"><h1>Title &amp; more</h1><p>first<img src=\"a.png\" /></p><p>second<br /></p></div>"
                + "<!-- note --><div class=\"other\"><a href=\"x?a=1&amp;b=2\">link</a></div></body></html></document>", xml);
        }
    }
}
