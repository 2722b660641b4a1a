/*
 * Abstract base for settings that serialize to XML, with helpers that let subclasses check whether
 * an element's text parses as a boolean, byte or Guid before reading it.
 */
using System;
using System.Xml.Linq;

namespace GarraRen
{
    public abstract class Settings
    {
        protected static bool IsBoolean(XElement element)
        {
            bool value;

            return element != null && Boolean.TryParse(element.Value, out value);
        }

        protected static bool IsByte(XElement element)
        {
            byte value;

            return element != null && Byte.TryParse(element.Value, out value);
        }

        /// <summary>
        /// A null element or unparsable text both throw inside the try and come back as false.
        /// </summary>
        protected static bool IsGuid(XElement element)
        {
            try
            {
                var value = new Guid(element.Value);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public abstract XDocument ToXml();
    }
}
