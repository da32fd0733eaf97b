/*
 * Sets up the WPF application object: it initializes the MVVM Light dispatcher helper, can create
 * an App on demand so application resources exist, makes the user's culture the default element
 * language at startup, and shuts down the current application on exit.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using GalaSoft.MvvmLight.Threading;

namespace LANRONIX
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        public App()
        {
            // Initialize captures the dispatcher of the constructing thread, so App must be
            // created on the UI thread.
            DispatcherHelper.Initialize();
        }

        public static void EnsureApplicationResources()
        {
            // An App is only created when none exists; OnExplicitShutdown keeps it alive when no
            // WPF window is open.
            if (Current == null)
            {
                // Create the App object and let it set the Application.Current property
                new App { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            }
        }
        protected override void OnStartup(StartupEventArgs e)
        {
            // Without this override, WPF elements default to en-US formatting in bindings
            // regardless of the user's culture.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
                new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
            base.OnStartup(e);
        }
        protected override void OnExit(ExitEventArgs e)
        {
            if (Current != null) Current.Shutdown();
            base.OnExit(e);
        }
    }
}
