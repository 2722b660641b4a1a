/*
 * Scrapes demotivational images from a parsed page. FindSlides finds each div with id image-box,
 * takes the first img inside it, and lazily yields one Demotywator per image, tagged with this
 * provider's Id and given an empty title. GetRandomUri supplies the page address to fetch.
 */
using GarraRen.Parsing.Raw;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarraRen.Providers
{
    [Provider]
    class DemotivatorSiteComProvider : Provider
    {
        public override Guid Id
        {
            get { return new Guid("{483FAC1B-7413-4D14-810F-825A4445F490}"); }
        }

        public override string Name
        {
            get { return "DemotivatorSite.com"; }
        }

        public override string Description
        {
            get { return "Website dedicated to funny demotivational images with the biggest collection of demotivational images on web."; }
        }

        public override Uri HomePage
        {
            get { return new Uri("http://demotivatorsite.com/"); }
        }

        public override string Language
        {
            get { return "EN"; }
        }

        public override Uri GetRandomUri()
        {
            return new Uri("http://demotivatorsite.com/random.php");
        }

        public override IEnumerable<Demotywator> FindSlides(HDocument document)
        {
            // The where clause drops an image-box div with no img descendant, so it yields
            // nothing.
            var entries = from tag in document.Descendants("div", x => x.Name == "id" && x.Value == "image-box")
                          let ielement = tag.Descendants("img").FirstOrDefault()
                          where ielement != null
                          select new { Image = ielement.Attributes["src"] };

            foreach (var entry in entries)
            {
                // The Uri(string) constructor throws on a relative src, which stops the
                // enumeration at that entry.
                var image = new Image(new Uri(entry.Image));
                yield return new Demotywator(Id, string.Empty, image, image);
            }
        }
    }
}
