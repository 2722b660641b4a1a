/*
 * Screen saver settings with defaults, written to and read from a flat XML document. ToXml emits
 * one child per scalar plus one provider element per Guid. Parse accepts only a root whose four
 * scalar elements all pass validation and returns null otherwise, which SettingsSerializer.Load
 * turns into defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;

namespace GarraRen
{
    public class ScreenSaverSettings
        : Settings
    {
        /// <summary>
        /// Defaults used whenever no settings file exists or parsing yields null.
        /// </summary>
        public ScreenSaverSettings()
        {
            SlideDelay = 8;
            SkipLargeImages = true;
            SlideBufferSize = 16;
            CacheSlidesInCaseOfEmergency = true;
            Providers = new List<Guid>();
        }

        public Int32 SlideDelay { get; set; }

        public Boolean SkipLargeImages { get; set; }

        public List<Guid> Providers { get; set; }

        public Int32 SlideBufferSize { get; set; }

        public Boolean CacheSlidesInCaseOfEmergency { get; set; }

        public override XDocument ToXml()
        {
            return new XDocument(new XElement("settings",
                new XElement("slideDelay", SlideDelay),
                new XElement("skipLargeImages", SkipLargeImages),
                new XElement("slideBufferSize", SlideBufferSize),
                new XElement("cacheSlidesInCaseOfEmergency", CacheSlidesInCaseOfEmergency),
                from provider in Providers select new XElement("provider", provider)));
        }

        public static ScreenSaverSettings Parse(XDocument document)
        {
            // Wrapping the root in a one-item array lets query syntax drop it when any check
            // fails, leaving an empty sequence.
            var result =
                from element in new[] { document.Root }
                let slideDelay = element.Element("slideDelay")
                let skipLargeImages = element.Element("skipLargeImages")
                let slideBufferSize = element.Element("slideBufferSize")
                let cacheSlidesInCaseOfEmergency = element.Element("cacheSlidesInCaseOfEmergency")
                where IsByte(slideDelay)
                where IsBoolean(skipLargeImages)
                where IsByte(slideBufferSize)
                where IsBoolean(cacheSlidesInCaseOfEmergency)
                let providers =
                    from provider in element.Elements("provider")
                    where IsGuid(provider)
                    select new Guid(provider.Value)
                select new ScreenSaverSettings
                {
                    // Byte.Parse caps stored values at 0–255 even though the properties are Int32,
                    // so e.g. a delay of 300 doesn't round-trip.
                    SlideDelay = Byte.Parse(slideDelay.Value),
                    SkipLargeImages = Boolean.Parse(skipLargeImages.Value),
                    SlideBufferSize = Byte.Parse(slideBufferSize.Value),
                    CacheSlidesInCaseOfEmergency = Boolean.Parse(cacheSlidesInCaseOfEmergency.Value),
                    Providers = providers.ToList(),
                };

            // Null when any required element is missing or invalid.
            return result.FirstOrDefault();
        }
    }
}
