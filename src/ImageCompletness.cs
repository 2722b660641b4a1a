/*
 * Flags for which image forms are present, combinable bitwise.
 */
using System;

namespace GarraRen
{
    [Flags]
    public enum ImageCompletness
    {
        None = 0,
        Thumbnail = 0x01,
        Image = 0x02
    }
}
