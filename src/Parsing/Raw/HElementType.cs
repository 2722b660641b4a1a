/*
 * String constants for the HTML tag names that raw parsing matches elements against.
 */
namespace GarraRen.Parsing.Raw
{
    public static class HElementType
    {
        public const string Anchor = "a";
        public const string Form = "form";
        public const string Div = "div";
        public const string Image = "img";
        public const string Font = "font";
    }
}
