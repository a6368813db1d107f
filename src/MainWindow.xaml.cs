/*
 * Runs the mailer's main window. The constructor prepares storage, folders, the list picker, the
 * licence state, the WebView2 editor, the per-language sender fields and the templates. Templates
 * and sender headers are stored per language under the static _currentLang, so a language switch
 * reloads them. The editor page is driven by the script calls setHtmlContent and getHtmlContent,
 * and HTML passes between them as JSON strings. A send reads the chosen CSV and logs in to SMTP
 * once. It mails each recipient with random pauses and logs results to a timestamped report, with
 * Stop cancelling through a shared CancellationTokenSource.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MailKit.Net.Smtp;
using MailKit.Security;
using Microsoft.Web.WebView2.Core;
using MimeKit;

namespace eldanix
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Lower-case language code ("pl" or "en") taken from LangSwitch. It builds the settings
        /// keys HeaderAdres_xx and HeaderNadawca_xx, filters templates and names the default list
        /// odbiorcy_xx.csv. Because it is public and static, one value is shared by every instance
        /// and by any other code.
        /// </summary>
        public static string _currentLang = "pl";
        /// <summary>
        /// Set to true only after WeryfikujLicencje has accepted the licence file. Both
        /// ChkZgoda_CheckedChanged and BtnWyslij_Click require it before a send can start.
        /// </summary>
        private bool _licencjaAktywna = false;
        /// <summary>
        /// Prefix of the decrypted licence text, required here and by KonfigWindow's token import.
        /// </summary>
        internal const string PrefiksLicencji = "YOUR_LICENSE_PREFIX-";

        /// <summary>
        /// Remainder of the decrypted licence text after the prefix, and empty whenever the licence
        /// is not active. Every outgoing recipient message carries it in an X-Mailer-Auth header.
        /// </summary>
        private string _tokenLicencji = "";
        /// <summary>
        /// Created at the start of each send, then disposed and set to null in that send's finally
        /// block. It is therefore null whenever no send is running, which BtnStop_Click relies on.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Full path of the chosen attachment, or empty for none. Each message checks again that
        /// the file exists before attaching it.
        /// </summary>
        private string _sciezkaZalacznika = string.Empty;
        /// <summary>
        /// Recipient lists live beside the executable, as do the dane and raport folders and the
        /// licence file.
        /// </summary>
        private string _katalogList = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ListaMailingowa");

        /// <summary>
        /// Order matters here: the database and folders must exist before the list picker and
        /// settings are read. WeryfikujLicencje must run after InitializeComponent because it
        /// writes to the status and licence controls.
        /// </summary>
        public MainWindow()
        {
            // Teksty startują w języku _currentLang, a nie w języku systemu
            Tlumacz.Instance.ZmienJezyk(_currentLang);
            InitializeComponent();

            BazaDanych.InicjalizujBaze();
            InicjalizujPlikiCsv();
            OdswiezListyMailingowe();

            WeryfikujLicencje();
            // Not awaited, so the constructor returns while WebView2 starts. OdswiezListeSzablonow
            // below then finds CoreWebView2 still null, and HtmlEditorWebView_NavigationCompleted
            // fills or clears the editor once the page has loaded.
            InitializeEditorAsync();
            LoadDataToUI();
            OdswiezListeSzablonow();
        }        private void WeryfikujLicencje()
        {
            // Reads the licence file, decrypts it with Syfer.OdszyfrujHaslo, requires the fixed
            // prefix and keeps what follows it. Every failure, including a missing file, is thrown
            // as an Exception carrying a localized message, so each check also supplies the text
            // shown in LblLicencjaInfo.
            try
            {
                // Beside the executable, where KonfigWindow imports the token, whatever the working
                // directory.
                string przecho = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane", "token.key");

                if (!File.Exists(przecho))
                {
                    throw new Exception(Langs.Lang.txt_licencja_brak);
                }

                string hexZaszyfrowany = File.ReadAllText(przecho, Encoding.UTF8).Trim();
                string odczyt = Syfer.OdszyfrujHaslo(hexZaszyfrowany);
                // An empty or null decryption result counts as an invalid licence, just like a
                // missing prefix.
                if (string.IsNullOrEmpty(odczyt) || !odczyt.StartsWith(PrefiksLicencji))
                {
                    throw new Exception(Langs.Lang.txt_licencja_niepoprawna);
                }

                // With the prefix followed by "A1B2", the token becomes "A1B2" and passes the
                // length check; a remainder of "AB" would be rejected.
                string token = odczyt.Substring(PrefiksLicencji.Length);
                if (token.Length < 3)
                {
                    throw new Exception(Langs.Lang.txt_licencja_blad_dane);
                }
                _tokenLicencji = token;
                // Success does not enable btn_wyslij by itself; that happens only when the consent
                // checkbox is toggled through ChkZgoda_CheckedChanged.
                _licencjaAktywna = true;
                Status.Pozytywne(status_gotowy, Langs.Lang.status_gotowy);
                LblLicencjaInfo.Text = Langs.Lang.txt_licencja_blad_naglowek + " " + _tokenLicencji;
                LblLicencjaInfo.Foreground = Brushes.DarkGreen;
                Status.Zeruj(status_gotowy, Langs.Lang.status_gotowy);
            }
            catch (Exception ex)
            {
                // Both fields are reset together, so BtnWyslij_Click refuses to send even when a
                // licence that passed before fails a later check, such as after a language switch.
                _licencjaAktywna = false;
                _tokenLicencji = "";
                Status.Negatywne(status_gotowy, Langs.Lang.error_4);
                LblLicencjaInfo.Text = Langs.Lang.txt_licencja_blad + " " + ex.Message;
                LblLicencjaInfo.Foreground = Brushes.Red;
                btn_wyslij.IsEnabled = false; // Blokada interfejsu natychmiast
            }
        }

        /// <summary>
        /// Creates the dane and raport folders and the list folder, all beside the executable. It
        /// then seeds one sample list per language only if that file is missing, so edited lists
        /// are never overwritten.
        /// </summary>
        private void InicjalizujPlikiCsv()
        {
            string katalogDane = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane");
            string katalogRaport = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "raport");

            if (!Directory.Exists(katalogDane))
            {
                Directory.CreateDirectory(katalogDane);
            }

            if (!Directory.Exists(katalogRaport))
            {
                Directory.CreateDirectory(katalogRaport);
            }

            if (!Directory.Exists(_katalogList))
            {
                Directory.CreateDirectory(_katalogList);
            }

            string PolskaCsv = Path.Combine(_katalogList, "odbiorcy_pl.csv");
            string EnglishCsv = Path.Combine(_katalogList, "odbiorcy_en.csv");

            if (!File.Exists(PolskaCsv))
            {
                // The sample uses the format BtnWyslij_Click parses: an e-mail address, a
                // semicolon, then the display name.
                File.WriteAllText(PolskaCsv, "klient1@domena.example;Jan Kowalski", Encoding.UTF8);
            }

            if (!File.Exists(EnglishCsv))
            {
                File.WriteAllText(EnglishCsv, "client1@domain.example;John Doe", Encoding.UTF8);
            }
        }

        /// <summary>
        /// Sender address and name are stored separately for each language; a missing key leaves
        /// the box empty.
        /// </summary>
        private void LoadDataToUI()
        {
            TxtAdres.Text = BazaDanych.PobierzUstawienie($"HeaderAdres_{_currentLang}", "");
            TxtNadawca.Text = BazaDanych.PobierzUstawienie($"HeaderNadawca_{_currentLang}", "");
        }

        /// <summary>
        /// Loads only the templates of the current language. When there are none, it clears the
        /// name, subject and editor. When there are some, nothing is selected and the handler
        /// ignores the null selection, so the boxes keep their earlier contents until the user
        /// picks a template.
        /// </summary>
        private void OdswiezListeSzablonow()
        {
            List<SzablonMaila> szablony = BazaDanych.PobierzSzablony(_currentLang);
            CmbSzablony.ItemsSource = szablony;

            if (szablony.Count == 0)
            {
                TxtNazwaSzablonu.Text = "";
                TxtTemat.Text = "";
                // At startup CoreWebView2 is still null, so this call is skipped and the
                // NavigationCompleted handler clears the page instead.
                if (HtmlEditorWebView != null && HtmlEditorWebView.CoreWebView2 != null)
                {
                    _ = HtmlEditorWebView.ExecuteScriptAsync("setHtmlContent('');");
                }
            }
        }

        /// <summary>
        /// Fills the picker with bare file names, which callers join back onto _katalogList. It
        /// prefers odbiorcy_xx.csv for the current language and otherwise takes the first file. For
        /// example, with language "en" and files a.csv and odbiorcy_en.csv, the latter is selected.
        /// </summary>
        private void OdswiezListyMailingowe()
        {
            if (Directory.Exists(_katalogList))
            {
                List<string> listyMailingowe = Directory.GetFiles(_katalogList, "*.csv")
                    .Select(Path.GetFileName)
                    .ToList();

                CmbListaMailingowa.ItemsSource = listyMailingowe;

                if (listyMailingowe.Count > 0)
                {
                    string domyslnaLista = $"odbiorcy_{_currentLang}.csv";
                    if (listyMailingowe.Contains(domyslnaLista))
                    {
                        CmbListaMailingowa.SelectedItem = domyslnaLista;
                    }
                    else
                    {
                        CmbListaMailingowa.SelectedIndex = 0;
                    }
                }
            }
        }

        private async void CmbSzablony_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CmbSzablony.SelectedItem is SzablonMaila wybranySzablon)
            {
                TxtNazwaSzablonu.Text = wybranySzablon.Nazwa;
                TxtTemat.Text = wybranySzablon.Temat;

                if (HtmlEditorWebView != null && HtmlEditorWebView.CoreWebView2 != null)
                {
                    // Serializing turns the HTML into a quoted JavaScript string literal with
                    // quotes and line breaks escaped, so it can be placed directly as the argument
                    // of setHtmlContent.
                    string jsTresc = JsonSerializer.Serialize(wybranySzablon.TrescHtml);
                    await HtmlEditorWebView.ExecuteScriptAsync($"setHtmlContent({jsTresc});");
                }
            }
        }

        /// <summary>
        /// Requires a name, reads the HTML from the editor page and rejects blank content. It then
        /// derives a plain-text copy and saves both under the current language. Database errors are
        /// shown in the status bar, while any other error, such as a failed script call, reaches
        /// the outer MessageBox.
        /// </summary>
        private async void BtnZapiszSzablon_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string nazwa = TxtNazwaSzablonu.Text.Trim();
                string temat = TxtTemat.Text.Trim();

                if (string.IsNullOrEmpty(nazwa))
                {
                    Status.Negatywne(status_gotowy, Langs.Lang.error_5);
                    return;
                }

                // ExecuteScriptAsync returns the script result as JSON, so a string arrives quoted
                // and escaped and must be deserialized. A JSON null becomes null and is turned
                // into an empty string just below.
                string jsonResult = await HtmlEditorWebView.ExecuteScriptAsync("getHtmlContent()");
                string? czysteHtml = JsonSerializer.Deserialize<string?>(jsonResult ?? "");
                czysteHtml ??= "";

                if (string.IsNullOrWhiteSpace(czysteHtml))
                {
                    Status.Negatywne(status_gotowy, Langs.Lang.error_6);
                    return;
                }
                // The plain-text version is stored with the template alongside the HTML.
                string czystyTekst = KonwertujHtmlNaTxt(czysteHtml);

                try
                {
                    BazaDanych.ZapiszSzablon(nazwa, czystyTekst, czysteHtml, _currentLang, temat);
                    Status.Pozytywne(status_gotowy, string.Format(Langs.Lang.log_text_25, nazwa, _currentLang.ToUpper()));
                    OdswiezListeSzablonow();
                    Status.Zeruj(status_gotowy, Langs.Lang.status_gotowy);
                }
                catch (Exception sqlEx)
                {
                    Status.Negatywne(status_gotowy, string.Format(Langs.Lang.error_2, nazwa, sqlEx.Message));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"{Langs.Lang.log_text_42}:\n{ex.Message}", Langs.Lang.naglowek3, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Starts WebView2 with the default environment and hooks NavigationCompleted before
        /// navigating, so the first page load is seen. It then opens EditorData/index.html from the
        /// application folder. A missing page or a startup failure is only reported in the status
        /// bar.
        /// </summary>
        private async void InitializeEditorAsync()
        {
            try
            {
                await HtmlEditorWebView.EnsureCoreWebView2Async(null);
                HtmlEditorWebView.NavigationCompleted += HtmlEditorWebView_NavigationCompleted;

                string editorPath = Path.Combine(AppContext.BaseDirectory, "EditorData", "index.html");
                if (File.Exists(editorPath))
                {
                    HtmlEditorWebView.CoreWebView2.Navigate(editorPath);
                }
                else
                {
                    Status.Negatywne(status_gotowy, string.Format(Langs.Lang.error_7, editorPath));
                }
            }
            catch (Exception ex)
            {
                Status.Negatywne(status_gotowy, Langs.Lang.error_8 + "\n" + ex.Message);
            }
        }

        /// <summary>
        /// Runs after every navigation of the editor page. It pushes the currently selected
        /// template into the freshly loaded page, or clears it when none is selected, which also
        /// covers a selection made before the page was ready.
        /// </summary>
        private async void HtmlEditorWebView_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            try
            {
                if (CmbSzablony.SelectedItem is SzablonMaila wybranySzablon)
                {
                    string jsTresc = JsonSerializer.Serialize(wybranySzablon.TrescHtml);
                    await HtmlEditorWebView.ExecuteScriptAsync($"setHtmlContent({jsTresc});");
                }
                else
                {
                    await HtmlEditorWebView.ExecuteScriptAsync("setHtmlContent('');");
                }
            }
            catch (Exception ex)
            {
                Status.Negatywne(status_gotowy, Langs.Lang.error_9 + "\n" + ex.Message);
            }
        }

        private void LangSwitch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns before the window has loaded, so only changes made after startup reload
            // data; in that case the list refresh below is skipped too.
            if (!IsLoaded) return;
            if (LangSwitch.SelectedItem is ComboBoxItem item)
            {
                // The item text "PL" or "EN" is lower-cased into the language code, then Tlumacz
                // switches the interface strings. Running WeryfikujLicencje again rewrites the
                // licence label in the new language.
                _currentLang = (item.Content.ToString() ?? "PL").ToLower();
                Tlumacz.Instance.ZmienJezyk(_currentLang);

                LoadDataToUI();
                OdswiezListeSzablonow();
                WeryfikujLicencje();
            }
            // Niezależnie od zmiany języka interfejsu, odświeżamy listę CSV
            OdswiezListyMailingowe(); // Odśwież CSV by podnieść właściwy language
        }

        /// <summary>
        /// Opens the selected list file in a modal ListaOdbiorcowWindow, after checking that the
        /// file still exists on disk.
        /// </summary>
        private void BtnLista_Click(object sender, RoutedEventArgs e)
        {
            if (CmbListaMailingowa.SelectedItem == null)
            {
                Status.Negatywne(status_gotowy, Langs.Lang.error_10);
                return;
            }

            string wybranaLista = CmbListaMailingowa.SelectedItem.ToString() ?? "";
            string plikPelnaSciezka = Path.Combine(_katalogList, wybranaLista);

            if (!File.Exists(plikPelnaSciezka))
            {
                Status.Negatywne(status_gotowy, Langs.Lang.error_11 + wybranaLista);
                return;
            }

            ListaOdbiorcowWindow okno = new ListaOdbiorcowWindow(plikPelnaSciezka)
            {
                Owner = this
            };
            okno.ShowDialog();
        }

        private void BtnLicencja_Click(object sender, RoutedEventArgs e)
        {
            LicencjaWindow okno = new LicencjaWindow
            {
                Owner = this
            };
            okno.ShowDialog();
        }
        

        private void BtnKonfig_Click(object sender, RoutedEventArgs e)
        {
            KonfigWindow okno = new KonfigWindow
            {
                Owner = this
            };
            okno.ShowDialog();
        }

        /// <summary>
        /// Saves both sender fields under the keys of the current language, so the other language's
        /// values stay untouched.
        /// </summary>
        private async void BtnZapiszNag_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BazaDanych.ZapiszUstawienie($"HeaderAdres_{_currentLang}", TxtAdres.Text.Trim());
                BazaDanych.ZapiszUstawienie($"HeaderNadawca_{_currentLang}", TxtNadawca.Text.Trim());
                Status.Pozytywne(status_gotowy, Langs.Lang.log_text_29);
                Status.Zeruj(status_gotowy, Langs.Lang.status_gotowy);
            }
            catch (Exception ex)
            {
                Status.Negatywne(status_gotowy, Langs.Lang.error_3 + ": " + ex.Message);
            }
        }

        private void BtnOtworzKatalog_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Directory.Exists(_katalogList))
                {
                    // Shell execution with the "open" verb is needed because a folder is not an
                    // executable; the shell shows it in a file window.
                    ProcessStartInfo startInfo = new ProcessStartInfo
                    {
                        FileName = _katalogList,
                        UseShellExecute = true,
                        Verb = "open"
                    };
                    Process.Start(startInfo);
                }
                else
                {
                    Status.Negatywne(status_gotowy, Langs.Lang.error_12);
                }
            }
            catch (Exception ex)
            {
                Status.Negatywne(status_gotowy, Langs.Lang.error_13 + "\n" + ex.Message);
            }
        }

        private void ChkZgoda_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Sending is enabled only when consent is checked and the licence is active.
            btn_wyslij.IsEnabled = chk_zgoda.IsChecked == true && _licencjaAktywna;
        }

        private void BtnZalacznik_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                Title = Langs.Lang.log_text_30,
                Filter = Langs.Lang.log_text_31
            };

            if (openFileDialog.ShowDialog() == true)
            {
                // Keeps the full path for sending but shows only the file name. It swaps the grey
                // italic placeholder for normal black text and shows the remove button.
                _sciezkaZalacznika = openFileDialog.FileName;
                txt_nazwa_zalacznika.Text = Path.GetFileName(_sciezkaZalacznika);
                txt_nazwa_zalacznika.Foreground = Brushes.Black;
                txt_nazwa_zalacznika.FontStyle = FontStyles.Normal;
                btn_usun_zalacznik.Visibility = Visibility.Visible;
            }
        }
        private void BtnUsunZalacznik_Click(object sender, RoutedEventArgs e)
        {
            // Restores the placeholder look; later sends attach nothing.
            _sciezkaZalacznika = string.Empty;
            txt_nazwa_zalacznika.Text = Langs.Lang.txt_nazwa_zalacznika;
            txt_nazwa_zalacznika.Foreground = Brushes.Gray;
            txt_nazwa_zalacznika.FontStyle = FontStyles.Italic;
            btn_usun_zalacznik.Visibility = Visibility.Collapsed;
        }        
        /// <summary>
        /// Checks the licence, the list selection, the list file and the SMTP settings before
        /// changing any controls, so an early return leaves the window untouched.
        /// </summary>
        private async void BtnWyslij_Click(object sender, RoutedEventArgs e)
        {
            // Prywatna weryfikacja tokena licencji w metodzie wysyłającej pocztę
            if (string.IsNullOrEmpty(_tokenLicencji) || !_licencjaAktywna)
            {
                Status.Negatywne(status_gotowy, Langs.Lang.error_14);
                return;
            }

            if (CmbListaMailingowa.SelectedItem == null)
            {
                Status.Negatywne(status_gotowy, Langs.Lang.error_15);
                return;
            }

            string wybranaLista = CmbListaMailingowa.SelectedItem.ToString() ?? "";
            string plikPelnaSciezka = Path.Combine(_katalogList, wybranaLista);

            if (!File.Exists(plikPelnaSciezka))
            {
                Status.Negatywne(status_gotowy, Langs.Lang.error_16 + " " + wybranaLista);
                return;
            }

            // The port defaults to "465" when unset. The password is stored encrypted and is
            // decrypted with the same Syfer routine as the licence.
            string smtpEmail = BazaDanych.PobierzUstawienie("SmtpEmail", "");
            string zaszyfrowaneHaslo = BazaDanych.PobierzUstawienie("SmtpHaslo", "");
            string smtpHost = BazaDanych.PobierzUstawienie("SmtpHost", "");
            string smtpPortStr = BazaDanych.PobierzUstawienie("SmtpPort", "465");

            if (string.IsNullOrEmpty(smtpEmail) || string.IsNullOrEmpty(smtpHost) || !int.TryParse(smtpPortStr, out int smtpPort))
            {
                Status.Negatywne(status_gotowy, Langs.Lang.error_17);
                return;
            }
            // A null decryption result becomes empty. An empty password is rejected later, inside
            // the try block after the list has been read, so it is reported in the log.
            string haslo = Syfer.OdszyfrujHaslo(zaszyfrowaneHaslo)?.Trim() ?? "";

            btn_wyslij.IsEnabled = false;
            btn_stop.IsEnabled = true;
            TxtLogi.Clear();
            TxtLogi.AppendText($"{Langs.Lang.log_text_20}\n");

            // Each run gets a new token source. Its token is passed to connecting, sending, the
            // pauses and the report rows, but authentication and the closing report step use
            // CancellationToken.None, so Stop interrupts neither the login nor the reports.
            _cancellationTokenSource = new CancellationTokenSource();
            var token = _cancellationTokenSource.Token;
            Status.Zolte(status_gotowy, Langs.Lang.status_wysylanie);
            try
            {
                string[] liniePliku = await File.ReadAllLinesAsync(plikPelnaSciezka, Encoding.UTF8, CancellationToken.None);
                List<Odbiorca> listaOdbiorcow = new List<Odbiorca>();

                foreach (string wiersz in liniePliku)
                {
                    if (!string.IsNullOrWhiteSpace(wiersz))
                    {
                        string[] czesci = wiersz.Split(';');
                        if (czesci.Length >= 1 && czesci[0].Contains("@"))
                        {
                            string email = czesci[0].Trim();
                            string nazwa = czesci.Length > 1 ? czesci[1].Trim() : "";
                            listaOdbiorcow.Add(new Odbiorca(email, nazwa));
                        }
                    }
                }

                if (listaOdbiorcow.Count == 0)
                {
                    TxtLogi.AppendText($"{Langs.Lang.log_text_21}\n");
                    // Returning inside the try still runs the finally block, which restores the
                    // buttons and disposes the token source.
                    return;
                }

                if (string.IsNullOrEmpty(haslo))
                {
                    throw new Exception(Langs.Lang.log_text_22);
                }

                // Subject and sender are taken from the boxes as they are now, not from the saved
                // template or the stored headers.
                string temat = TxtTemat.Text.Trim();
                string nadawcaAdres = TxtAdres.Text.Trim();
                string nadawcaNazwa = TxtNadawca.Text.Trim();

                // The HTML is read from the editor at send time, so unsaved edits are sent.
                string jsonResult = await HtmlEditorWebView.ExecuteScriptAsync("getHtmlContent()");
                string trescHtml = JsonSerializer.Deserialize<string?>(jsonResult ?? "") ?? "";
                string trescTxt = KonwertujHtmlNaTxt(trescHtml);

                WysylkaProgress.Minimum = 0;
                // The bar's maximum is the recipient count, and it advances after each recipient
                // whatever the outcome.
                WysylkaProgress.Maximum = listaOdbiorcow.Count;
                WysylkaProgress.Value = 0;

                using (SmtpClient smtpClient = new SmtpClient())
                {
                    smtpClient.Timeout = 30000;

                    // Removing XOAUTH2 and NTLM leaves AuthenticateAsync to choose among the other
                    // mechanisms the server offers.
                    smtpClient.AuthenticationMechanisms.Remove("XOAUTH2");
                    smtpClient.AuthenticationMechanisms.Remove("NTLM");

                    // Port 465 uses TLS from the start, and port 587 upgrades with STARTTLS. Any
                    // other port lets MailKit decide with Auto.
                    SecureSocketOptions opcjeSzyfrowania = SecureSocketOptions.Auto;
                    if (smtpPort == 465) opcjeSzyfrowania = SecureSocketOptions.SslOnConnect;
                    else if (smtpPort == 587) opcjeSzyfrowania = SecureSocketOptions.StartTls;

                    TxtLogi.AppendText($"{string.Format(Langs.Lang.log_text_15, smtpHost, smtpPort)}\n");
                    TxtLogi.AppendText($"{string.Format(Langs.Lang.log_text_16, haslo.Length)}\n");
                    TxtLogi.ScrollToEnd();

                    await smtpClient.ConnectAsync(smtpHost, smtpPort, opcjeSzyfrowania, token);
                    TxtLogi.AppendText($"{Langs.Lang.log_text_17}\n");
                    TxtLogi.ScrollToEnd();

                    await smtpClient.AuthenticateAsync(smtpEmail, haslo, CancellationToken.None);
                    TxtLogi.AppendText($"{Langs.Lang.log_text_23}\n\n");
                    TxtLogi.ScrollToEnd();

                    double delayMin = 0;
                    double delayMax = 2;
                    string? minStr = BazaDanych.PobierzUstawienie("DelayMin", "0");
                    string? maxStr = BazaDanych.PobierzUstawienie("DelayMax", "2");

                    // Bounds are in seconds and parsed with the invariant culture, so "1.5" means
                    // one and a half. A value that fails to parse leaves the bound at 0, because
                    // TryParse overwrites the initial value.
                    double.TryParse(minStr, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out delayMin);
                    double.TryParse(maxStr, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out delayMax);
                    Random rnd = new Random();

                    int wyslane = 0;
                    int bledy = 0;
                    // One timestamp names both report files, raport_<yyyyMMdd_HHmmss>.csv and
                    // .txt, so they pair up.
                    string czasSlug = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    string rootDir = AppDomain.CurrentDomain.BaseDirectory;
                    string raportDir = Path.Combine(rootDir, "raport");

                    string plikRaportuCsv = Path.Combine(raportDir, $"raport_{czasSlug}.csv");
                    string plikRaportuTxt = Path.Combine(raportDir, $"raport_{czasSlug}.txt");

                    // Creates the CSV report with its localized header line before any rows are
                    // appended.
                    await File.WriteAllTextAsync(plikRaportuCsv, $"{Langs.Lang.plik_csv}\n", Encoding.UTF8, token);

                    for (int i = 0; i < listaOdbiorcow.Count; i++)
                    {
                        // Cancellation is checked before each recipient. A Stop pressed during an
                        // await is instead raised by that await and caught below.
                        if (token.IsCancellationRequested)
                        {
                            TxtLogi.AppendText($"\n{Langs.Lang.log_text_2}\n");
                            break;
                        }

                        Odbiorca odbiorca = listaOdbiorcow[i];
                        TxtLogi.AppendText($"[{i + 1}/{listaOdbiorcow.Count}] {odbiorca.Email} ... ");
                        TxtLogi.ScrollToEnd();

                        try
                        {
                            MimeMessage message = new MimeMessage();
                            message.From.Add(new MailboxAddress(nadawcaNazwa, nadawcaAdres));
                            message.To.Add(new MailboxAddress(odbiorca.Nazwa, odbiorca.Email));
                            message.Subject = temat;

                            // Wstawienie tokena licencji w nagłówek SMTP X-Mailer-Auth
                            message.Headers.Add("X-Mailer-Auth", _tokenLicencji);

                            // {FIRMA} and {COMPANY} are both replaced by the recipient's name in
                            // the text and HTML bodies. For example, "Dear {COMPANY}" with the
                            // name "ABC" becomes "Dear ABC". A line without a name column leaves
                            // an empty string in their place.
                            string spersonalizowanyTxt = trescTxt
                                .Replace("{FIRMA}", odbiorca.Nazwa)
                                .Replace("{COMPANY}", odbiorca.Nazwa);

                            string spersonalizowanyHtml = trescHtml
                                .Replace("{FIRMA}", odbiorca.Nazwa)
                                .Replace("{COMPANY}", odbiorca.Nazwa);

                            BodyBuilder builder = new BodyBuilder
                            {
                                TextBody = spersonalizowanyTxt,
                                HtmlBody = spersonalizowanyHtml
                            };

                            // The attachment is checked on every message. If the file disappears
                            // mid-run, later messages go out without it.
                            if (!string.IsNullOrEmpty(_sciezkaZalacznika) && File.Exists(_sciezkaZalacznika))
                            {
                                builder.Attachments.Add(_sciezkaZalacznika, CancellationToken.None);
                            }

                            message.Body = builder.ToMessageBody();

                            await smtpClient.SendAsync(message, token);
                            TxtLogi.AppendText("OK\n");
                            wyslane++;
                            // Success row: address;name;1;OK.
                            await File.AppendAllTextAsync(plikRaportuCsv, $"{odbiorca.Email};{odbiorca.Nazwa};1;OK\n", Encoding.UTF8, token);

                            // There is no pause after the last recipient, and a failed send skips
                            // the pause. Example: with min 1 and max 3, NextDouble 0.25 gives 1 +
                            // 0.25 × 2 = 1.5 s, which is 1500 ms.
                            if (i < listaOdbiorcow.Count - 1)
                            {
                                double wylosowane = rnd.NextDouble();
                                double sekundyCzekania = delayMin + (wylosowane * (delayMax - delayMin));

                                if (sekundyCzekania > 0)
                                {
                                    double zaokraglone = Math.Round(sekundyCzekania, 2);
                                    TxtLogi.AppendText(string.Format(Langs.Lang.log_delay_1, zaokraglone));
                                    TxtLogi.ScrollToEnd();
                                    await Task.Delay((int)(sekundyCzekania * 1000), token);
                                }
                            }
                        }
                        catch (OperationCanceledException)
                        {
                            // A Stop during sending or pausing ends here. The row's status is "?"
                            // and is written with CancellationToken.None so the cancelled token
                            // cannot block the write. The break also skips the progress update for
                            // this recipient.
                            TxtLogi.AppendText($"{Langs.Lang.log_text_1}\n");
                            await File.AppendAllTextAsync(plikRaportuCsv, $"{odbiorca.Email};{odbiorca.Nazwa};?;{Langs.Lang.error_1}\n", Encoding.UTF8, CancellationToken.None);
                            break;
                        }
                        catch (Exception mailEx)
                        {
                            // Other errors are counted and the loop moves on to the next
                            // recipient. Line breaks are removed from the message so each error
                            // stays on one CSV row.
                            TxtLogi.AppendText($"{Langs.Lang.log_text_0}({mailEx.Message})\n");
                            bledy++;
                            string czystyBlad = mailEx.Message.Replace("\n", " ").Replace("\r", "");
                            await File.AppendAllTextAsync(plikRaportuCsv, $"{odbiorca.Email};{odbiorca.Nazwa};0;{czystyBlad}\n", Encoding.UTF8, token);
                        }

                        TxtLogi.ScrollToEnd();
                        WysylkaProgress.Value = i + 1;
                    }

                    TxtLogi.AppendText($"{string.Format(Langs.Lang.log_text_3, wyslane, bledy)}\n");

                    // Saves the whole log as the text report, then mails a summary with the CSV
                    // attached over the same connection. Any failure in this step is only logged,
                    // and the status is not set to success.
                    try
                    {
                        await File.WriteAllTextAsync(plikRaportuTxt, TxtLogi.Text, Encoding.UTF8, CancellationToken.None);
                        TxtLogi.AppendText($"{Langs.Lang.log_text_4}{plikRaportuTxt}\n");
                        TxtLogi.ScrollToEnd();

                        MimeMessage raportEmail = new MimeMessage();
                        // Sender and recipient are both the SMTP login address.
                        raportEmail.From.Add(new MailboxAddress("EVRIVIA Mailer System", smtpEmail));
                        raportEmail.To.Add(new MailboxAddress(Langs.Lang.mail_1, smtpEmail));
                        raportEmail.Subject = string.Format(Langs.Lang.mail_2, wyslane, bledy);

                        BodyBuilder builder = new BodyBuilder();
                        builder.TextBody = $"{Langs.Lang.mail_3}\n\n{Langs.Lang.mail_4}\n- {Langs.Lang.mail_5} {wyslane}\n- {Langs.Lang.mail_6} {bledy}\n\n{Langs.Lang.mail_7}";
                        builder.Attachments.Add(plikRaportuCsv, CancellationToken.None);
                        raportEmail.Body = builder.ToMessageBody();

                        await smtpClient.SendAsync(raportEmail, CancellationToken.None);
                        TxtLogi.AppendText($"{Langs.Lang.mail_8}\n");

                        Status.Pozytywne(status_gotowy, $"{Langs.Lang.status_zakonczono}{wyslane}");
                        Status.Zeruj(status_gotowy, Langs.Lang.status_gotowy);

                    }
                    catch (Exception rEx)
                    {
                        TxtLogi.AppendText($"\n{Langs.Lang.log_text_6}{rEx.Message}\n");
                    }

                    // Sends QUIT and closes the connection, but only when the loop and report step
                    // end without an exception escaping.
                    await smtpClient.DisconnectAsync(true, CancellationToken.None);
                    TxtLogi.ScrollToEnd();
                }
            }
            catch (OperationCanceledException)
            {
                TxtLogi.AppendText($"\n{Langs.Lang.log_text_8}\n");
                TxtLogi.ScrollToEnd();
                Status.Zolte(status_gotowy, Langs.Lang.log_text_9);
                Status.Zeruj(status_gotowy, Langs.Lang.status_gotowy);
            }
            catch (Exception ex)
            {
                TxtLogi.AppendText($"\n{Langs.Lang.log_text_12}{ex.Message}\n");
                TxtLogi.ScrollToEnd();
                Status.Negatywne(status_gotowy, Langs.Lang.error_18);
            }
            finally
            {
                // Runs on every exit, including the early return. The send button's state is taken
                // from the consent checkbox.
                btn_wyslij.IsEnabled = chk_zgoda.IsChecked == true;
                btn_stop.IsEnabled = false;
                _cancellationTokenSource?.Dispose();
                _cancellationTokenSource = null;
            }
        }
        

        private void BtnStop_Click(object sender, RoutedEventArgs e)
        {
            // Acts only while a send is running. The button is disabled so cancellation is
            // requested once; the loop sees it at its next check or through the pending await.
            if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
            {
                _cancellationTokenSource.Cancel();
                btn_stop.IsEnabled = false;
                TxtLogi.AppendText($"\n[!] {Langs.Lang.log_text_14}\n");
                TxtLogi.ScrollToEnd();
            }
        }

        /// <summary>
        /// Turns the editor HTML into plain text. Each &lt;ol&gt; block is replaced by its inner
        /// content, with its &lt;li&gt; tags numbered from 1, and &lt;ul&gt; items get "- ". Then
        /// &lt;/li&gt; and &lt;br&gt; become line breaks, closing block tags become blank lines,
        /// remaining tags are stripped and entities decoded. Finally runs of three or more newlines
        /// collapse to two, and leading spaces and tabs on each line are removed.
        /// </summary>
        private string KonwertujHtmlNaTxt(string html)
        {
            if (string.IsNullOrWhiteSpace(html)) return "";
            try
            {
                string tekst = Regex.Replace(html, @"<ol[^>]*>(.*?)</ol>", match =>
                {
                    // The counter is local to one <ol> match, so each list restarts at 1. For
                    // example, "<ol><li>A</li><li>B</li></ol>" becomes "1. A</li>2. B</li>", which
                    // ends as "1. A\n2. B".
                    int counter = 1;
                    return Regex.Replace(match.Groups[1].Value, @"<li[^>]*>", m => $"{counter++}. ");
                }, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                tekst = Regex.Replace(tekst, @"<ul[^>]*>(.*?)</ul>", match =>
                {
                    return Regex.Replace(match.Groups[1].Value, @"<li[^>]*>", "- ");
                }, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                tekst = Regex.Replace(tekst, @"</li>", "\n", RegexOptions.IgnoreCase);
                tekst = Regex.Replace(tekst, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
                tekst = Regex.Replace(tekst, @"</p>|</h1>|</h2>|</h3>|</h4>|</h5>|</h6>|</div>|</ul>|</ol>", "\n\n", RegexOptions.IgnoreCase);
                tekst = Regex.Replace(tekst, @"<[^>]+>", "", RegexOptions.IgnoreCase);
                // Decodes entities after the tags are gone, so "&amp;" becomes "&" and "&lt;b&gt;"
                // stays as text instead of being stripped as a tag.
                tekst = WebUtility.HtmlDecode(tekst);
                tekst = Regex.Replace(tekst, @"\n{3,}", "\n\n");
                tekst = Regex.Replace(tekst, @"^[ \t]+", "", RegexOptions.Multiline);
                return tekst.Trim();
            }
            catch
            {
                // If any step throws, the text falls back to stripping the tags only.
                return Regex.Replace(html, @"<[^>]+>", "").Trim();
            }
        }
        private void BtnWyjscie_Click(object sender, RoutedEventArgs e)
        {
            // Ends the whole application, including any modal windows still open.
            Application.Current.Shutdown();
        }
    }
}
