/*
 * Code-behind for the settings window: it only loads its XAML, and App sets its owner handle.
 */
using System.Windows;
using System.Windows.Interop;
using GarraRen.ScreenSaver.Helpers;
using GarraRen.ScreenSaver.Models;

namespace GarraRen.ScreenSaver.Views
{
    public partial class SettingsWindow: Window
    {   
        public SettingsWindow()
        {
            InitializeComponent();            
        }
    }
}
