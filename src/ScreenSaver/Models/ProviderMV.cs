namespace GarraRen.ScreenSaver.Models
{
    /// <summary>A provider in the settings window, and whether it is chosen.</summary>
    public class ProviderMV
    {
        public ProviderMV(Provider provider, bool isChosen)
        {
            Provider = provider;
            IsChosen = isChosen;
        }

        public Provider Provider { get; private set; }

        public bool IsChosen { get; set; }
    }
}
