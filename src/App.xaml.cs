/*
 * Hooks two global error handlers at startup so that an unhandled exception ends in an error
 * dialog showing its message and stack trace. Errors on the WPF dispatcher thread are marked
 * handled so the program keeps running. Errors on other threads are only reported.
 */
using System.Windows;

namespace eldanix
{
    public partial class App : Application
    {
        // Odpalane tuż przed otwarciem jakiegokolwiek okna
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Łapie błędy wewnątrz głównego wątku (np. w okienkach WPF)
            this.DispatcherUnhandledException += App_DispatcherUnhandledException;

            // Łapie błędy na wszystkich wątkach w tle
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            MessageBox.Show($"Krytyczny błąd interfejsu (WPF):\n{e.Exception.Message}\n\n{e.Exception.StackTrace}",
                "Cichy Crash", MessageBoxButton.OK, MessageBoxImage.Error);
            e.Handled = true; // Zapobiega zamknięciu programu bez okienka
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so only real Exception instances get a dialog.
            // Unlike the dispatcher case, nothing here can mark the error handled, so the runtime
            // still ends the process after this handler returns.
            if (e.ExceptionObject is Exception ex)
            {
                MessageBox.Show($"Krytyczny błąd w tle:\n{ex.Message}\n\n{ex.StackTrace}",
                    "Cichy Crash", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
