/*
 * Saves settings objects as XML files and loads them back through a caller-supplied parser.
 * Missing files and parser results of null both fall back to a default-constructed instance.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace GarraRen
{
    public class SettingsSerializer
    {
        public void Persist(Settings settings, String filename)
        {
            var directory = Path.GetDirectoryName(filename);
            var document = settings.ToXml();

            // Save won't create missing folders, so the directory is made first.
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            document.Save(filename);
        }

        public TSettings Load<TSettings>(String filename, Func<XDocument, TSettings> parser)
            where TSettings : Settings, new()
        {
            if (!File.Exists(filename))
                return new TSettings();

            var document = XDocument.Load(filename);
            // A parser returning null, as ScreenSaverSettings.Parse does on invalid input, yields
            // defaults.
            return parser(document) ?? new TSettings();
        }
    }
}
