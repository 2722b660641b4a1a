using System;

namespace GarraRen
{
    public class Image
    {
        public Image(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }

        /// <summary>The picture's bytes once downloaded, null before.</summary>
        public Byte[] Data { get; set; }
    }
}
