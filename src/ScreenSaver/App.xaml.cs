/*
 * Picks one of three modes from the first command-line argument: full screen on every monitor, a
 * preview drawn inside a window handle the caller passes, or the settings window owned by such a
 * handle. Any other argument shuts the app down at once. Full-screen and settings windows go
 * through one shared DialogService, which is disposed on exit. Unhandled dispatcher exceptions go
 * to SilentExeptionProcessor and end the app quietly.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using GarraRen.ScreenSaver.Core;
using GarraRen.ScreenSaver.Helpers;
using GarraRen.ScreenSaver.Models;

namespace GarraRen.ScreenSaver
{
    partial class App: Application
    {
        /// <summary>
        /// Created lazily by the DialogService property on first use, and OnExit uses that same
        /// getter.
        /// </summary>
        static DialogService dialogService;

        public static DialogService DialogService
        {
            get
            {
                if (dialogService == null)
                {
                    dialogService = new DialogService();
                }

                return dialogService;
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {            
            // This goes through the getter, so a service is created here even when startup shut
            // down before showing anything.
            DialogService.Dispose();
            base.OnExit(e);
        }

        protected override void OnStartup(StartupEventArgs e)
        {   
            // Registered before any window is made so that startup failures are caught too.
            // Marking the exception handled stops the default crash, and then the app exits.
            DispatcherUnhandledException += (sender, args) =>
            {   
                SilentExeptionProcessor.Process(args.Exception); 
                args.Handled = true;   
                Shutdown();
            };

            // Switches are lowercased and matched by prefix, so "/S", "/s" and no argument at all
            // each run full screen.
            if (e.Args.Length == 0 || e.Args[0].ToLower().StartsWith("/s"))
            {   
                System.Windows.Forms.Cursor.Hide();
            
                foreach (var screen in System.Windows.Forms.Screen.AllScreens)
                {   
                    if (!screen.Primary)
                    {   
                        // The position picks the monitor that the maximized window will fill, and
                        // the size is that monitor's full bounds.
                        DialogService.Show(CreateTarget(screen.WorkingArea.Left, screen.WorkingArea.Top, 
                            screen.Bounds.Width, screen.Bounds.Height), new MainMV(true));   
                    }   
                    else
                    {   
                        DialogService.Show(CreateTarget(0, 0, screen.Bounds.Width, screen.Bounds.Height), new MainMV(true));   
                    }
                }
            }
            else if (e.Args.Length >= 2 && e.Args[0].ToLower().StartsWith("/p"))
            {   
                CreatePreview(e.Args[1]);    
            }
            else if (e.Args.Length >= 1 && e.Args[0].ToLower().StartsWith("/c"))
            {   
                // For "/c:1234" the handle is "1234". A bare "/c" yields null, so the window gets
                // no owner.
                var handle = e.Args[0].Split(':').ElementAtOrDefault(1);   
                DialogService.Show(CreateSettings(handle), new SettingsMV());
            }   
            else
            {   
                Shutdown();
            }
        }

        private Window CreateTarget(int left, int top, int width, int height)
        {   
            return new Views.MainWindow
            {   
                Left = left,   
                Top = top,   
                Width = width,   
                Height = height,   
                WindowState = WindowState.Maximized
            };
        }
        
        private Window CreateSettings(string handle)
        {   
            var window = new Views.SettingsWindow();
            var helper = new WindowInteropHelper(window);

            if (!string.IsNullOrEmpty(handle))
            {   
                helper.Owner = new IntPtr(int.Parse(handle));   
            }   

            return window;
        }

        private void CreatePreview(string handle)
        {   
            var window = new Views.MainWindow
            {   
                DataContext = new MainMV(false)      
            };

            // The handle arrives as decimal text, and int.Parse throws on anything else.
            var target = new IntPtr(int.Parse(handle));   
            RECT rect;   
            Win32API.GetClientRect(target, out rect);

            var parameters = new HwndSourceParameters("sourceParams");
            parameters.PositionX = 0;
            parameters.PositionY = 0;
            parameters.Height = rect.Height;
            parameters.Width = rect.Width;
            parameters.ParentWindow = target;
            parameters.WindowStyle = (int)(WindowStyles.WS_CHILD | WindowStyles.WS_VISIBLE | WindowStyles.WS_CLIPCHILDREN);

            var source = new HwndSource(parameters);

            // When the host window goes away the source is disposed, and the MainWindow that
            // supplied the visuals is closed with it.
            source.Disposed += (sender, args) =>
            {   
                window.Close();   
            };

            source.RootVisual = window.RootVisual;
        }
    }
}
