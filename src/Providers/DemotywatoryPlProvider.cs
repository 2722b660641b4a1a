/*
 * Supplies a humor-image site to the application: fixed identity, name, home page, language and a
 * random-page address, plus slide extraction from a parsed page. FindSlides queries the parsed
 * tree for image containers, pairs each container's heading with its image tag, and yields one
 * Demotywator per pair. Each one carries the provider's Id, the heading text, a thumbnail taken
 * from the img "src" attribute and a full image taken from its "bigurl" attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarraRen.Parsing.Raw;

namespace GarraRen.Providers
{
    [Provider]
    class DemotywatoryPlProvider : Provider
    {
        public override Guid Id 
        { 
            get { return new Guid("{9D3C4EBC-4095-4E6F-A9CF-77F9A52774AE}"); }
        }
        public override string Name
        {
            get { return "Demotywatory.pl"; }
        }
        public override string Description
        {
            get { return "Najbardziej popularny polski serwis humorystyczny, który z pewnością poprawi Ci nastrój."; }
        }
        public override Uri HomePage
        {
            get { return new Uri("http://demotywatory.pl/"); }
        }
        public override string Language
        {
            get { return "PL"; }
        }
        public override Uri GetRandomUri()
        {
            return new Uri("http://demotywatory.pl/losuj");
        }
        public override IEnumerable<Demotywator> FindSlides(HDocument document)
        {
            // A container is kept only if it has a matching h1 heading. It can produce several
            // pairs, one for each nested "demotivatorImage" div that holds a matching img.
            var fixedElements = from tag in document.Descendants("div", x => x.Name == "class" && x.Value == "demotivator")
                                where tag.Attributes["id"].StartsWith("demot")
                                let title = tag.Descendants("h1", x => x.Name == "class" && x.Value == "demot").FirstOrDefault()
                                where title != null
                                from itag in tag.Descendants("div", x => x.Name == "id" && x.Value == "demotivatorImage")
                                let element = itag.Descendants("img", x => x.Name == "class" && x.Value == "demot").FirstOrDefault()
                                where element != null
                                select new
                                {
                                    title,
                                    element
                                };
            var titles = from e in fixedElements
                         select new
                         {
                             // The title is the first text node under the heading, so a heading
                             // with no text gives an empty string rather than null.
                             Title = (from x in e.title.Descendants<HText>() select x.Value).FirstOrDefault() ?? String.Empty,
                             Thumbnail = e.element.Attributes["src"],
                             Image = e.element.Attributes["bigurl"]
                         };
            // Both queries are lazy, so nothing is read from the document until a caller
            // enumerates the result.
            foreach (var title in titles)
            {
                // The Uri constructor needs absolute addresses in src and bigurl; a relative value
                // throws UriFormatException while enumerating.
                yield return new Demotywator(Id, title.Title, new Image(new Uri(title.Thumbnail)), new Image(new Uri(title.Image)));
            }
        }
    }
}
