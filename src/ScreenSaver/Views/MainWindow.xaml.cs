/*
 * Shows a window whose XAML DockPanel is handed out for drawing, and shuts the application down on
 * any key press or mouse click, or once the mouse has moved far enough from the first point it was
 * seen at.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using GarraRen.ScreenSaver.Views;

namespace GarraRen.ScreenSaver.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the DockPanel named root in the XAML.
        /// </summary>
        public Visual RootVisual
        {
            get { return this.root; }
        }

        protected override void OnInitialized(EventArgs e)
        {
            bool isActive = false;
            // The MouseMove handler captures these two locals, so they persist across events and
            // only that handler reads or writes them.
            Point position = new Point();
            this.KeyDown += (sender, args) =>
                {
                    Application.Current.Shutdown();
                };
            this.MouseDown += (sender, args) =>
            {
                Application.Current.Shutdown();
            };
            this.MouseMove += (sender, args) =>
            {
                var p = args.GetPosition(this);
                // The first move only records the reference point and never closes the window.
                if (!isActive)
                {
                    position = p;
                    isActive = true;
                    return;
                }
                
                // Manhattan distance from the first point: moving 12 right and 9 down gives 21 and
                // shuts down, while 10 and 10 gives exactly 20 and does not.
                if (Math.Abs(position.X - p.X) + Math.Abs(position.Y - p.Y) > 20)
                    Application.Current.Shutdown();
            };
            base.OnInitialized(e);
        }
    }
}
