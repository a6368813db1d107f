/*
 * Loads recipients from a semicolon-separated file into an observable collection bound to the
 * grid, then lets the user add rows and delete them through a per-row button. Every add or delete
 * rewrites the whole file from the collection, so the file always mirrors what the grid shows.
 * Loading reads UTF-8 and saving writes UTF-8 without a BOM, so files written here reload with the
 * same text.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace eldanix
{
    /// <summary>
    /// Logika interakcji dla klasy ListaOdbiorcowWindow.xaml
    /// </summary>
    public partial class ListaOdbiorcowWindow : Window
    {
        /// <summary>
        /// The field is replaced with a fresh collection on every load, so the grid must be rebound
        /// to whichever instance is current.
        /// </summary>
        private ObservableCollection<Odbiorca> _listaOdbiorcow = new ObservableCollection<Odbiorca>();
        private readonly string _sciezkaPlikuCsv;

        public ListaOdbiorcowWindow(string pelnaSciezkaCsv)
        {
            InitializeComponent();
            _sciezkaPlikuCsv = pelnaSciezkaCsv;
            // Loading must follow InitializeComponent because it assigns GridOdbiorcy.ItemsSource.
            WczytajDaneZPliku();
        }

        private void ZamknijOkno(object sender, RoutedEventArgs e) => this.Close();

        private void WczytajDaneZPliku()
        {
            _listaOdbiorcow = new ObservableCollection<Odbiorca>();

            // A missing file is not an error and just leaves the list empty; the first save
            // creates the file.
            if (System.IO.File.Exists(_sciezkaPlikuCsv))
            {
                var linie = System.IO.File.ReadAllLines(_sciezkaPlikuCsv, System.Text.Encoding.UTF8);
                foreach (var linia in linie)
                {
                    if (!string.IsNullOrWhiteSpace(linia))
                    {
                        var czesci = linia.Split(';');
                        string email = czesci[0].Trim();
                        string nazwa = czesci.Length > 1 ? czesci[1].Trim() : "";
                        _listaOdbiorcow.Add(new Odbiorca(email, nazwa));
                    }
                }
            }

            GridOdbiorcy.ItemsSource = _listaOdbiorcow;
        }

        private bool ZapiszDaneDoPliku()
        {
            // Używamy StringBuildera do szybszego sklejenia tekstu w pamięci
            var sb = new System.Text.StringBuilder();
            foreach (var odbiorca in _listaOdbiorcow)
            {
                // Średnik w nazwie przeciąłby wiersz przy odczycie, więc zapisujemy go jako przecinek
                sb.AppendLine($"{odbiorca.Email};{odbiorca.Nazwa.Replace(";", ",")}");
            }

            // UTF8Encoding(false) oznacza zapis BEZ tak zwanego BOM (Byte Order Mark)
            var kodowanieBezBom = new System.Text.UTF8Encoding(false);
            // Overwrites the file completely rather than appending, so deleted rows disappear from
            // disk. A locked or read-only file is reported and false tells the caller to undo its
            // change, so the grid keeps mirroring the file.
            try
            {
                System.IO.File.WriteAllText(_sciezkaPlikuCsv, sb.ToString(), kodowanieBezBom);
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(eldanix.Langs.Lang.log_konfig_3 + ": " + ex.Message, eldanix.Langs.Lang.naglowek3, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        private void BtnDodaj_Click(object sender, RoutedEventArgs e)
        {
            string email = TxtNowyEmail.Text.Trim();
            string nazwa = TxtNowaNazwa.Text.Trim();

            // Podstawowa weryfikacja, czy jest to adres e-mail
            if (string.IsNullOrEmpty(email) || !email.Contains("@"))
            {
                System.Windows.MessageBox.Show(eldanix.Langs.Lang.log_odbiorca_1, eldanix.Langs.Lang.naglowek3, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Dodajemy do kolekcji
            _listaOdbiorcow.Add(new Odbiorca(email, nazwa));

            // Od razu zapisujemy do pliku na dysku
            if (!ZapiszDaneDoPliku())
            {
                _listaOdbiorcow.RemoveAt(_listaOdbiorcow.Count - 1);
                return;
            }

            // Czyścimy pola tekstowe po udanym dodaniu
            TxtNowyEmail.Clear();
            TxtNowaNazwa.Clear();
        }

        private void BtnUsun_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as System.Windows.Controls.Button;
            // The button sits in a row template, so its DataContext is that row's Odbiorca.
            var odbiorca = btn?.DataContext as Odbiorca;

            if (odbiorca != null)
            {
                bool usun = false;

                // Jeśli checkbox NIE jest zaznaczony, pytamy o potwierdzenie
                if (ChkBezPytania.IsChecked == true)
                {
                    usun = true;
                }
                else
                {
                    var result = System.Windows.MessageBox.Show($"{eldanix.Langs.Lang.log_odbiorca_2}\n{odbiorca.Email}?",
                        eldanix.Langs.Lang.naglowek9,
                        System.Windows.MessageBoxButton.YesNo,
                        System.Windows.MessageBoxImage.Question);

                    // Jeśli użytkownik kliknie TAK (Yes)
                    if (result == System.Windows.MessageBoxResult.Yes)
                    {
                        usun = true;
                    }
                }

                // Jeśli mamy zielone światło na usunięcie
                if (usun)
                {
                    // The ObservableCollection notifies the bound grid, so the row vanishes
                    // without a reload.
                    int indeks = _listaOdbiorcow.IndexOf(odbiorca);
                    _listaOdbiorcow.RemoveAt(indeks);
                    if (!ZapiszDaneDoPliku()) // Od razu aktualizujemy plik CSV
                    {
                        _listaOdbiorcow.Insert(indeks, odbiorca);
                    }
                }
            }
        }
    }
}
