using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GarraRen.ScreenSaver.Core
{
    /// <summary>
    /// Shows windows with their view models, closes them by view model, and disposes the view
    /// models on exit.
    /// </summary>
    public class DialogService : IDisposable
    {
        readonly Dictionary<object, Window> windows = new Dictionary<object, Window>();

        public void Show(Window window, object viewModel)
        {
            window.DataContext = viewModel;
            windows[viewModel] = window;
            window.Show();
        }

        public void Close(object viewModel)
        {
            windows[viewModel].Close();
        }

        public void Dispose()
        {
            foreach (var viewModel in windows.Keys.OfType<IDisposable>())
            {
                viewModel.Dispose();
            }
        }
    }
}
