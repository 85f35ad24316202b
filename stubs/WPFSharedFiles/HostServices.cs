// Stand-in for the host's shared services: the main window wrapper and the dispatcher service,
// which the host application implements, and the extension that reads the main window's handle.
using System;
using System.Windows;
using System.Windows.Interop;
using WPFSharedFiles.Services;

namespace WPFSharedFiles
{
    public interface IApplicationMainWindowWrapper
    {
        Window Window { get; }
    }
}

namespace WPFSharedFiles.Services
{
    /// <summary>
    /// Runs work on the UI thread.
    /// </summary>
    public interface IDispatcherService
    {
        void Invoke(Action action);

        T Invoke<T>(Func<T> function);
    }
}

namespace WPFSharedFiles.Extensions
{
    public static class ApplicationMainWindowWrapperExtensions
    {
        /// <summary>
        /// The main window's handle, read on the dispatcher; IntPtr.Zero while there is no window.
        /// </summary>
        public static IntPtr ThreadSafeHwnd(this IApplicationMainWindowWrapper applicationMainWindowWrapper, IDispatcherService dispatcherService)
        {
            return dispatcherService.Invoke(() =>
            {
                var window = applicationMainWindowWrapper.Window;
                return window == null ? IntPtr.Zero : new WindowInteropHelper(window).Handle;
            });
        }
    }
}
