/*
 * Small licence window. One button opens the "licencja" folder next to the executable in the
 * system shell, one shows the licence text in a modal child window, and one closes the window.
 * Problems with the folder are reported on the status line rather than thrown.
 */
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using eldanix.Langs;

namespace eldanix
{
    public partial class LicencjaWindow : Window
    {
        private string _katalog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "licencja");

        public LicencjaWindow()
        {
            InitializeComponent();
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnOtworzKatalog_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Directory.Exists(_katalog))
                {
                    // UseShellExecute must be true, because a directory is not an executable. Only
                    // the shell can open it, which it does in the file browser.
                    Process.Start(new ProcessStartInfo { FileName = _katalog, UseShellExecute = true, Verb = "open" });
                }
                else
                    Status.Negatywne(status_gotowy, Lang.error_12);
            }
            catch (Exception ex) { Status.Negatywne(status_gotowy, Lang.error_13 + $"\n{ex.Message}"); }
        }

        private void BtnLicencja_Click(object sender, RoutedEventArgs e)
        {
            TrescLicencji window = new TrescLicencji { Owner = this };
            window.ShowDialog();
        }
    }
}
