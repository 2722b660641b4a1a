/*
 * The settings window's model: edits the settings file's values and saves them, or leaves the
 * file as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GarraRen.ScreenSaver.Core;

namespace GarraRen.ScreenSaver.Models
{
    public class SettingsMV
    {
        int slideDelay;
        int slideBufferSize;

        public SettingsMV()
        {
            var settings = new SettingsSerializer().Load(ApplicationData.GetSettingsFile(), ScreenSaverSettings.Parse);
            slideDelay = settings.SlideDelay;
            slideBufferSize = settings.SlideBufferSize;
            SkipLargeImages = settings.SkipLargeImages;
            CacheSlidesInCaseOfEmergency = settings.CacheSlidesInCaseOfEmergency;
            Providers = new ProviderRepository().GetAvailableProviders()
                .Select(x => new ProviderMV(x, settings.Providers.Count == 0 || settings.Providers.Contains(x.Id))).ToList();
            Save = new RelayCommand(OnSave);
            Cancel = new RelayCommand(() => App.DialogService.Close(this));
        }

        /// <summary>Seconds between slides, 1 to 255.</summary>
        public int SlideDelay
        {
            get { return slideDelay; }
            set { slideDelay = InByteRange(value); }
        }

        /// <summary>Slides waiting to be shown, 1 to 255.</summary>
        public int SlideBufferSize
        {
            get { return slideBufferSize; }
            set { slideBufferSize = InByteRange(value); }
        }

        public bool SkipLargeImages { get; set; }

        public bool CacheSlidesInCaseOfEmergency { get; set; }

        public List<ProviderMV> Providers { get; private set; }

        public ICommand Save { get; private set; }

        public ICommand Cancel { get; private set; }

        /// <summary>The settings file holds these values as bytes and refuses a larger one.</summary>
        static int InByteRange(int value)
        {
            if (value < 1 || value > Byte.MaxValue)
                throw new ArgumentOutOfRangeException("value", "Takes 1 to 255.");
            return value;
        }

        void OnSave()
        {
            var settings = new ScreenSaverSettings
            {
                SlideDelay = SlideDelay,
                SlideBufferSize = SlideBufferSize,
                SkipLargeImages = SkipLargeImages,
                CacheSlidesInCaseOfEmergency = CacheSlidesInCaseOfEmergency,
                Providers = Providers.Where(x => x.IsChosen).Select(x => x.Provider.Id).ToList()
            };
            new SettingsSerializer().Persist(settings, ApplicationData.GetSettingsFile());
            App.DialogService.Close(this);
        }
    }
}
