/*
 * String constants for the HTML attribute names that raw parsing looks up.
 */
namespace GarraRen.Parsing.Raw
{
    public static class HAttributeType
    {
        public const string Id = "id";
        public const string Class = "class";
        public const string Source = "src";
        public const string HyperlinkReference = "href";
    }
}
