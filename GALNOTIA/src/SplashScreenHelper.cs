/*
 * Shows the SplashScreen on its own UI thread, so its status line keeps updating while the main
 * window loads on the main thread; BootTimeInformer posts to that thread, Hide closes the splash.
 */
using System.Threading;
using System.Windows.Forms;

namespace GALNOTIA
{
    public delegate void MaximizeSplashCall(Form form, bool splashmax);

    public static class SplashScreenHelper
    {
        private static SplashScreen _splash;

        public static IBootTimeInformer BootTimeInformer
        {
            get { return _splash; }
        }

        public static void Show()
        {
            if (_splash != null)
                return;
            var shown = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                _splash = new SplashScreen();
                _splash.Load += (sender, e) => shown.Set();
                Application.Run(_splash);
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            shown.WaitOne();
        }

        public static void Hide()
        {
            SplashScreen splash = _splash;
            if (splash != null && splash.IsHandleCreated && !splash.IsDisposed)
                splash.BeginInvoke(new MethodInvoker(splash.Close));
        }
    }
}
