/*
 * Code-behind for a WPF user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace GarraRen.ScreenSaver.Views
{
    public partial class DemotywatorView: UserControl
    {
        public DemotywatorView()
        {
            InitializeComponent();            
        }
    }
}
