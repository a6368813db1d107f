/*
 * Tests the Tlumacz singleton and the Lang resources. ZmienJezyk sets the shared Lang culture, so
 * both the Lang properties and the string indexer switch language. It also raises PropertyChanged
 * with "Item[]", so indexer bindings refresh. Other tests check that every Lang string has text in
 * each resource file, that format strings use their arguments, and that keys bound in XAML exist.
 */
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using eldanix.Langs;
using Xunit;

namespace eldanix.Tests;

// Jedna klasa, bo ZmienJezyk ustawia wspólne Lang.Culture
public class TlumaczTests
{
    [Fact]
    public void ZmienJezyk_PrzelaczaLangIIndeksator_IOdswiezaBindingi()
    {
        var zmiany = new List<string?>();
        PropertyChangedEventHandler sluchacz = (_, e) => zmiany.Add(e.PropertyName);
        Tlumacz.Instance.PropertyChanged += sluchacz;

        Tlumacz.Instance.ZmienJezyk("en");
        Assert.Equal("Send", Lang.btn_wyslij);
        Assert.Equal("Send", Tlumacz.Instance["btn_wyslij"]);

        Tlumacz.Instance.ZmienJezyk("pl");
        Assert.Equal("Wyślij", Lang.btn_wyslij);
        Assert.Equal("Wyślij", Tlumacz.Instance["btn_wyslij"]);
        // A key with no resource comes back wrapped in square brackets.
        Assert.Equal("[brak_klucza]", Tlumacz.Instance["brak_klucza"]);

        // The handler is removed before the assert, so the shared singleton does not keep it. Each
        // language switch raises exactly one "Item[]".
        Tlumacz.Instance.PropertyChanged -= sluchacz;
        Assert.Equal(new[] { "Item[]", "Item[]" }, zmiany);
    }

    [Theory]
    [InlineData("pl")]
    [InlineData("en")]
    public void KazdyTekstJestWPliku_AFormatyPrzyjmujaArgumenty(string jezyk)
    {
        // Polski to język neutralny (Lang.resx), angielski leży w Lang.en.resx
        var plik = Lang.ResourceManager.GetResourceSet(jezyk == "pl" ? CultureInfo.InvariantCulture : new CultureInfo(jezyk), true, false)!;
        // Parent fallback is off, so a key missing from Lang.en.resx fails here instead of being
        // filled from the Polish file.
        foreach (var wlasciwosc in typeof(Lang).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)))
        {
            Assert.False(string.IsNullOrEmpty(plik.GetString(wlasciwosc.Name)), wlasciwosc.Name);
        }

        Tlumacz.Instance.ZmienJezyk(jezyk);
        // Each check looks for an inserted argument in the output, so a translation that drops a
        // placeholder fails. An index past the supplied arguments makes string.Format throw.
        Assert.Contains("Oferta", string.Format(Lang.error_2, "Oferta", "x"));
        Assert.Contains("edytor.html", string.Format(Lang.error_7, "edytor.html"));
        Assert.Contains("smtp.host:587", string.Format(Lang.log_text_15, "smtp.host", 587));
        Assert.Contains("12", string.Format(Lang.log_text_16, 12));
        Assert.Contains("EN", string.Format(Lang.log_text_25, "Oferta", "EN"));
        Assert.Contains("7", string.Format(Lang.log_text_3, 7, 3));
        Assert.Contains("3", string.Format(Lang.mail_2, 7, 3));
        // The invariant culture keeps 1.5 from being formatted as 1,5 while the Polish culture is
        // active.
        Assert.Contains("1.5", string.Format(CultureInfo.InvariantCulture, Lang.log_delay_1, 1.5));
        Assert.Contains("jan", string.Format(Lang.log_token_3, "jan"));
        // These strings are split by callers, so translations must keep the same number of
        // separators.
        Assert.Equal(4, Lang.plik_csv.Split(';').Length);
        Assert.Equal(2, Lang.log_text_31.Split('|').Length);
        Assert.EndsWith("|*.key", Lang.log_token_2);
    }

    [Fact]
    public void KluczeBindowaneWXamlSaWLang()
    {
        // Collects every key written as "Binding [key]" in the XAML files copied to the output
        // "xaml" folder.
        var klucze = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "xaml"), "*.xaml")
            .SelectMany(plik => Regex.Matches(File.ReadAllText(plik), @"Binding \[(\w+)\]").Select(m => m.Groups[1].Value))
            .ToList();

        // This stops the next check from passing when no keys were found at all.
        Assert.NotEmpty(klucze);
        Assert.All(klucze, klucz => Assert.NotNull(Lang.ResourceManager.GetString(klucz, CultureInfo.InvariantCulture)));
    }
}
