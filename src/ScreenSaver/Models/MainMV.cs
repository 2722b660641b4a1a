/*
 * The slideshow: loads slides from the chosen providers in the background, keeps the ready ones
 * in a bounded queue, and shows the next one every SlideDelay seconds. Uses no WPF type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using GarraRen.Parsing.Raw;

namespace GarraRen.ScreenSaver.Models
{
    public class MainMV : INotifyPropertyChanged, IDisposable
    {
        readonly ScreenSaverSettings settings;
        readonly Provider[] providers;
        readonly ImageCompletness shown;
        readonly BlockingCollection<Demotywator> slides;
        readonly CancellationTokenSource cancellation = new CancellationTokenSource();
        Demotywator current;

        public MainMV(bool fullScreen)
        {
            settings = new SettingsSerializer().Load(ApplicationData.GetSettingsFile(), ScreenSaverSettings.Parse);
            providers = new ProviderRepository().GetAvailableProviders()
                .Where(x => settings.Providers.Count == 0 || settings.Providers.Contains(x.Id)).ToArray();
            shown = fullScreen && !settings.SkipLargeImages ? ImageCompletness.Image : ImageCompletness.Thumbnail;
            slides = new BlockingCollection<Demotywator>(settings.SlideBufferSize);
            new Thread(Load) { IsBackground = true }.Start();
            new Thread(Show) { IsBackground = true }.Start();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The slide shown.</summary>
        public Demotywator Current
        {
            get { return current; }
            private set
            {
                current = value;
                OnPropertyChanged("Current");
                OnPropertyChanged("Picture");
            }
        }

        /// <summary>The bytes of the shown slide's picture.</summary>
        public byte[] Picture
        {
            get { return current == null ? null : PictureOf(current).Data; }
        }

        public void Dispose()
        {
            cancellation.Cancel();
        }

        void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }

        Image PictureOf(Demotywator slide)
        {
            return shown == ImageCompletness.Image ? slide.Image : slide.Thumbnail;
        }

        void Show()
        {
            try
            {
                while (true)
                {
                    Current = slides.Take(cancellation.Token);
                    cancellation.Token.WaitHandle.WaitOne(TimeSpan.FromSeconds(settings.SlideDelay));
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        void Load()
        {
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    while (true)
                    {
                        foreach (var provider in providers)
                        {
                            foreach (var slide in FindSlides(client, provider))
                            {
                                Try(() => Prepare(client, slide));
                            }
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// The slides of the provider's random page; when it cannot be loaded and no slide is
        /// waiting, those saved in the cache folder.
        /// </summary>
        List<Demotywator> FindSlides(WebClient client, Provider provider)
        {
            var found = new List<Demotywator>();
            if (Try(() => found = provider.FindSlides(HDocumentFactory.Create(client.DownloadString(provider.GetRandomUri()))).ToList()))
                return found;
            if (slides.Count == 0 && settings.CacheSlidesInCaseOfEmergency)
                Try(() => found = Directory.GetFiles(ApplicationData.GetCacheFolder()).Select(ReadCached).ToList());
            return found;
        }

        /// <summary>Downloads the slide's picture that is shown, unless it is there, and queues the slide.</summary>
        void Prepare(WebClient client, Demotywator slide)
        {
            if ((slide.Completness & shown) == 0)
            {
                var picture = PictureOf(slide);
                picture.Data = client.DownloadData(picture.Uri);
                if (settings.CacheSlidesInCaseOfEmergency)
                    WriteCached(slide);
            }
            slides.Add(slide, cancellation.Token);
        }

        /// <summary>Runs the action, unless the loading is stopped; a failure is logged and followed by a pause.</summary>
        bool Try(Action action)
        {
            cancellation.Token.ThrowIfCancellationRequested();
            try
            {
                action();
                return true;
            }
            catch (Exception exception) when (!(exception is OperationCanceledException))
            {
                SilentExeptionProcessor.Process(exception);
                cancellation.Token.WaitHandle.WaitOne(TimeSpan.FromSeconds(settings.SlideDelay));
                return false;
            }
        }

        void WriteCached(Demotywator slide)
        {
            var folder = ApplicationData.GetCacheFolder();
            new XElement("slide", new XAttribute("provider", slide.ProviderId), new XAttribute("title", slide.Title),
                Convert.ToBase64String(PictureOf(slide).Data)).Save(Path.Combine(folder, DateTime.UtcNow.Ticks + ".xml"));
            foreach (var old in Directory.GetFiles(folder).OrderByDescending(x => x).Skip(settings.SlideBufferSize))
                File.Delete(old);
        }

        static Demotywator ReadCached(string file)
        {
            var element = XElement.Load(file);
            var picture = new Image(new Uri(file)) { Data = Convert.FromBase64String(element.Value) };
            return new Demotywator(new Guid(element.Attribute("provider").Value), element.Attribute("title").Value, picture, picture);
        }
    }
}
