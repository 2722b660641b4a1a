using System;

namespace GarraRen
{
    public class Demotywator
    {
        public Demotywator(Guid providerId, String title, Image thumbnail, Image image)
        {
            ProviderId = providerId;
            Title = title;
            Thumbnail = thumbnail;
            Image = image;
        }

        public Guid ProviderId { get; private set; }

        public String Title { get; private set; }

        public Image Thumbnail { get; private set; }

        public Image Image { get; private set; }

        /// <summary>Which of the pictures are downloaded.</summary>
        public ImageCompletness Completness
        {
            get
            {
                var result = ImageCompletness.None;
                if (Thumbnail.Data != null)
                    result |= ImageCompletness.Thumbnail;
                if (Image.Data != null)
                    result |= ImageCompletness.Image;
                return result;
            }
        }
    }
}
