/*
 * Code-behind for the settings window. On opening it fills the fields from BazaDanych, decrypting
 * the stored SMTP password. Saving writes SMTP data and send delays back as settings, with the
 * password encrypted again. Importing a licence token takes two steps that share state: choosing a
 * file decrypts and checks it and records the path, and only then does saving copy it to
 * dane/token.key and reveal the restart button. The restart button starts a new instance and
 * closes this one.
 */
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using eldanix.Langs;

namespace eldanix;

public partial class KonfigWindow : Window
{
    /// <summary>
    /// Set together by a successful token check and cleared together after copying or on a read
    /// error. BtnZapiszToken_Click acts only when both hold.
    /// </summary>
    private string? _wybranyTokenSciezka = null;
    private bool _czyTokenPoprawny = false;

    public KonfigWindow()
    {
        InitializeComponent();
        WczytajKonfiguracje();
    }

    private void WczytajKonfiguracje()
    {
        TxtEmail.Text = BazaDanych.PobierzUstawienie("SmtpEmail", "");
        // A null result from OdszyfrujHaslo becomes an empty password box instead of a null
        // assignment.
        TxtHaslo.Password = Syfer.OdszyfrujHaslo(BazaDanych.PobierzUstawienie("SmtpHaslo", "")) ?? "";
        TxtSerwer.Text = BazaDanych.PobierzUstawienie("SmtpHost", "");
        TxtPort.Text = BazaDanych.PobierzUstawienie("SmtpPort", "465");
        TxtDelayMin.Text = BazaDanych.PobierzUstawienie("DelayMin", "0");
        TxtDelayMax.Text = BazaDanych.PobierzUstawienie("DelayMax", "2");

        Status.Zielen(status_gotowy, Lang.msg_czekam);
    }

    private void ZamknijOkno(object sender, RoutedEventArgs e) { this.Close(); }

    private void BtnWybierzToken_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new OpenFileDialog { Title = Lang.log_token_1, Filter = Lang.log_token_2 };
        if (dialog.ShowDialog() == true)
        {
            try
            {
                string rawCipher = File.ReadAllText(dialog.FileName, Encoding.UTF8).Trim();
                string plainToken = Syfer.OdszyfrujHaslo(rawCipher) ?? "";

                // The prefix is the one MainWindow.WeryfikujLicencje requires. A valid token must
                // carry at least one more character, and everything after the prefix is taken as
                // the user name; a bare prefix is rejected.
                if (plainToken.StartsWith(MainWindow.PrefiksLicencji) && plainToken.Length > MainWindow.PrefiksLicencji.Length)
                {
                    string userName = plainToken.Substring(MainWindow.PrefiksLicencji.Length);
                    _czyTokenPoprawny = true;
                    _wybranyTokenSciezka = dialog.FileName;
                    TxtTokenSciezka.Text = dialog.FileName;

                    Status.Pozytywne(status_gotowy, String.Format(Lang.log_token_3, userName));
                    BtnZapiszToken.IsEnabled = true;
                    Status.Zeruj(status_gotowy, Lang.msg_czekam);
                }
                else
                {
                    Status.Negatywne(status_gotowy, Lang.log_token_4);
                }
            }
            catch
            {
                // Any failure to read or decrypt the file resets the whole selection, so a bad
                // file cannot be copied by a later save click.
                _czyTokenPoprawny = false;
                _wybranyTokenSciezka = null;
                TxtTokenSciezka.Text = "";
                BtnZapiszToken.IsEnabled = false;
                Status.Negatywne(status_gotowy, Lang.log_token_5);
            }
        }
    }

    private void BtnZapiszToken_Click(object sender, RoutedEventArgs e)
    {
        // Guards against a click without a checked file. The button starts disabled and is enabled
        // only after a positive check.
        if (_czyTokenPoprawny && !string.IsNullOrEmpty(_wybranyTokenSciezka))
        {
            try
            {
                string folderDane = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane");
                if (!Directory.Exists(folderDane))
                    Directory.CreateDirectory(folderDane);

                string sciezkaDocelowa = Path.Combine(folderDane, "token.key");
                // Overwrite is true, so importing a new token replaces the previous token.key.
                File.Copy(_wybranyTokenSciezka, sciezkaDocelowa, true);

                BtnZapiszToken.IsEnabled = false;
                TxtTokenSciezka.Text = "";
                Status.Pozytywne(status_gotowy, Lang.log_token_8);

                _czyTokenPoprawny = false;
                _wybranyTokenSciezka = null;

                Btn_Restart.Visibility = Visibility.Visible; ;

                Status.Zeruj(status_gotowy, Lang.msg_czekam);
            }
            catch (Exception ex)
            {
                Status.Negatywne(status_gotowy, Lang.log_token_6 + ex.Message);
            }
        }
    }

    private async void BtnZapisz_Click(object sender, RoutedEventArgs e)
    {
        string email = TxtEmail.Text.Trim();
        string haslo = TxtHaslo.Password;
        string host = TxtSerwer.Text.Trim();
        string port = TxtPort.Text.Trim();

        // All four SMTP fields are required. The port is stored as the trimmed text without
        // numeric validation.
        if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(haslo) || string.IsNullOrEmpty(host) || string.IsNullOrEmpty(port))
        {
            Status.Negatywne(status_gotowy, Lang.log_konfig_1);
            return;
        }

        try
        {
            string zaszyfrowaneHaslo = Syfer.ZaszyfrujHaslo(haslo);
            BazaDanych.ZapiszUstawienie("SmtpEmail", email);
            BazaDanych.ZapiszUstawienie("SmtpHaslo", zaszyfrowaneHaslo);
            BazaDanych.ZapiszUstawienie("SmtpHost", host);
            BazaDanych.ZapiszUstawienie("SmtpPort", port);

            Status.Pozytywne(status_gotowy, Lang.log_konfig_2);
            Status.Zeruj(status_gotowy, Lang.msg_czekam);
        }
        catch (Exception ex)
        {
            Status.Negatywne(status_gotowy, Lang.log_konfig_3 + ": " + ex.Message);
        }
    }

    private void BtnZapiszDelay_Click(object sender, RoutedEventArgs e)
    {
        // Commas are turned into dots so that both "1,5" and "1.5" parse as 1.5 under the
        // invariant culture. The values are accepted only if min ≥ 0 and max ≥ min, so 0 and 2
        // pass, and 3 and 2 are rejected. They are stored in invariant form, such as "1.5".
        string minStr = TxtDelayMin.Text.Replace(",", ".");
        string maxStr = TxtDelayMax.Text.Replace(",", ".");

        if (!double.TryParse(minStr, NumberStyles.Any, CultureInfo.InvariantCulture, out double min) ||
            !double.TryParse(maxStr, NumberStyles.Any, CultureInfo.InvariantCulture, out double max) ||
            min < 0 || max < min)
        {
            Status.Negatywne(status_gotowy, Lang.log_konfig_4);
            return;
        }

        try
        {
            BazaDanych.ZapiszUstawienie("DelayMin", min.ToString(CultureInfo.InvariantCulture));
            BazaDanych.ZapiszUstawienie("DelayMax", max.ToString(CultureInfo.InvariantCulture));

            Status.Pozytywne(status_gotowy, Lang.msg_zapisano);
            Status.Zeruj(status_gotowy, Lang.msg_czekam);
        }
        catch (Exception ex)
        {
            Status.Negatywne(status_gotowy, Lang.log_konfig_3 + ex.Message);
        }
    }

    private void RestartButton_Click(object sender, System.Windows.RoutedEventArgs e)
    {
        // Launches a second copy of the same executable before shutting this one down.
        Process.Start(Environment.ProcessPath!);
        App.Current.Shutdown();
    }
}
