/*
 * Scrapes titled demotivational images from a parsed page. For each div of class demot that
 * contains an h3, FindSlides pairs the h3's first text node with the first img of every nested
 * demotimg div. It yields one Demotywator per pair, tagged with Id. The work runs only when the
 * caller enumerates the results.
 */
using GarraRen.Parsing.Raw;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarraRen.Providers
{
    [Provider]
    class DemotivatorenComProvider : Provider
    {
        public override Guid Id
        {
            get { return new Guid("{C1AF01C3-2A13-4D48-B25D-68E129E8307C}"); }
        }

        public override string Name
        {
            get { return "Demotivatoren.com"; }
        }

        public override string Description
        {
            get { return "Jeden Tag besten demotivierenden Fotos im Netz."; }
        }

        public override Uri HomePage
        {
            get { return new Uri("http://demotivatoren.com/"); }
        }

        public override string Language
        {
            get { return "DE"; }
        }

        public override Uri GetRandomUri()
        {
            return new Uri("http://demotivatoren.com/random");
        }

        public override IEnumerable<Demotywator> FindSlides(HDocument document)
        {
            // The class test is an exact string match, so a value like "demot big" is not matched.
            // Two demotimg divs under one demot give two slides with the same title. If the h3 has
            // no text node, the title becomes an empty string.
            var entries = from tag in document.Descendants("div", x => x.Name == "class" && x.Value == "demot")
                          let title = tag.Descendants("h3").FirstOrDefault()
                          where title != null
                          from itag in tag.Descendants("div", x => x.Name == "class" && x.Value == "demotimg")
                          let ielement = itag.Descendants("img").FirstOrDefault()
                          where ielement != null
                          select new { Title = title.Descendants<HText>().Select(x => x.Value).FirstOrDefault() ?? string.Empty, Image = ielement.Attributes["src"] };

            foreach (var entry in entries)
            {
                // A relative src makes the Uri constructor throw, which ends the enumeration.
                var image = new Image(new Uri(entry.Image));
                yield return new Demotywator(Id, entry.Title, image, image);
            }
        }
    }
}
