/*
 * A window that shows license text loaded from an RTF file chosen by the current language. The
 * constructor builds the UI and then loads the file into the RtfLicencja control's document,
 * replacing its whole content. A missing file or a load error puts a message into the document
 * instead of throwing.
 */
using eldanix.Langs;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace eldanix
{
    public partial class TrescLicencji : Window
    {

        public TrescLicencji()
        {
            InitializeComponent();
            WczytajLicencje();
        }

        private void WczytajLicencje()
        {
            // For example, with MainWindow._currentLang set to "en", the file read is
            // licencja\Licencja_en.rtf under the application's base directory.
            string nazwaPliku = $"Licencja_{MainWindow._currentLang}.rtf";
            string bazowyKatalog = AppDomain.CurrentDomain.BaseDirectory;
            string sciezkaHdd = Path.Combine(bazowyKatalog, "licencja", nazwaPliku);

            try
            {
                if (File.Exists(sciezkaHdd))
                {
                    TextRange text = new(RtfLicencja.Document.ContentStart, RtfLicencja.Document.ContentEnd);
                    using (var stream = new FileStream(sciezkaHdd, FileMode.Open, FileAccess.Read))
                    {
                        text.Load(stream, DataFormats.Rtf);
                    }
                }
                else
                {
                    new TextRange(RtfLicencja.Document.ContentStart, RtfLicencja.Document.ContentEnd).Text = $"Błąd: Nie znaleziono pliku licencji ({nazwaPliku}) w katalogu licencja.";
                }
            }
            catch (System.Exception ex)
            {
                new TextRange(RtfLicencja.Document.ContentStart, RtfLicencja.Document.ContentEnd).Text = "Nie udało się załadować licencji: " + ex.Message;
            }
        }
        private void Close_Click(object sender, RoutedEventArgs e) => Close();
    }
}
