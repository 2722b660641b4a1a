namespace Majestic12
{
    internal enum HTMLchunkType
    {
        Text, OpenTag, CloseTag, Comment, Script // these store HTML type, it should be quite self explanatory
    }
}
