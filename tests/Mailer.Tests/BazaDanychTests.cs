/*
 * Tests BazaDanych against a real SQLite file: the defaults InicjalizujBaze seeds, the Temat
 * column it adds to an older Szablony table, saving templates keyed by name and language, and
 * reading a setting with a fallback. The constructor clears connection pools and deletes the file,
 * so every test starts with no database. Each test calls InicjalizujBaze before anything else.
 */
using Microsoft.Data.Sqlite;
using Xunit;

namespace eldanix.Tests;

// Wszystkie testy bazy w jednej klasie, więc nie biegną równolegle
public class BazaDanychTests
{
    private static readonly string SciezkaBazy = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane", "mailer_db.sqlite");

    public BazaDanychTests()
    {
        // Każdy test zaczyna od usuniętej bazy
        SqliteConnection.ClearAllPools();
        // Pools are cleared first because a pooled connection can keep the file open, and then the
        // delete fails.
        if (File.Exists(SciezkaBazy)) File.Delete(SciezkaBazy);
    }

    [Fact]
    public void InicjalizujBaze_ZapisujeDomyslne_APonownieNicNieNadpisujeINieDubluje()
    {
        BazaDanych.InicjalizujBaze();

        Assert.Equal("smtp.domena.pl", BazaDanych.PobierzUstawienie("SmtpHost"));
        Assert.Equal("465", BazaDanych.PobierzUstawienie("SmtpPort"));
        // The password is stored encrypted, so it is compared only after OdszyfrujHaslo.
        Assert.Equal("TwojeHaslo", Syfer.OdszyfrujHaslo(BazaDanych.PobierzUstawienie("SmtpHaslo")));
        Assert.Equal("Company Name", BazaDanych.PobierzUstawienie("HeaderNadawca_en"));
        Assert.Equal("Przykład", Assert.Single(BazaDanych.PobierzSzablony("pl")).Nazwa);
        Assert.Equal("Sample", Assert.Single(BazaDanych.PobierzSzablony("en")).Nazwa);

        // One setting is changed before the second InicjalizujBaze, to prove that re-running the
        // seeding keeps the edit and adds no second copy of the sample templates.
        BazaDanych.ZapiszUstawienie("SmtpHost", "smtp.example.org");
        BazaDanych.InicjalizujBaze();

        Assert.Equal("smtp.example.org", BazaDanych.PobierzUstawienie("SmtpHost"));
        Assert.Single(BazaDanych.PobierzSzablony("pl"));
        Assert.Single(BazaDanych.PobierzSzablony("en"));
    }

    [Fact]
    public void InicjalizujBaze_DodajeKolumneTematDoStarejTabeli()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(SciezkaBazy)!);
        using (var conn = new SqliteConnection($"Data Source={SciezkaBazy}"))
        {
            conn.Open();
            var cmd = conn.CreateCommand();
            // This is the Szablony layout without a Temat column, created before InicjalizujBaze
            // runs.
            cmd.CommandText = "CREATE TABLE Szablony (Id INTEGER PRIMARY KEY AUTOINCREMENT, Nazwa TEXT NOT NULL, TrescTxt TEXT, TrescHtml TEXT, Jezyk TEXT NOT NULL)";
            cmd.ExecuteNonQuery();
        }

        // Przykłady zapisują Temat, więc wstawią się tylko po dodaniu kolumny
        BazaDanych.InicjalizujBaze();

        Assert.Equal("Tytuł testowy PL", Assert.Single(BazaDanych.PobierzSzablony("pl")).Temat);
    }

    [Fact]
    public void ZapiszSzablon_AktualizujeTenSamJezyk_ADlaInnegoDodaje()
    {
        BazaDanych.InicjalizujBaze();

        // "Przykład" already exists in Polish, so this call updates it. The next call adds a new
        // English row, because name and language together pick the row.
        BazaDanych.ZapiszSzablon("Przykład", "nowy", "<p>nowy</p>", "pl", "Nowy temat");
        BazaDanych.ZapiszSzablon("Przykład", "new", "<p>new</p>", "en", "New subject");
        BazaDanych.ZapiszSzablon("Akcja", "a", "<p>a</p>", "pl", "A");

        var pl = BazaDanych.PobierzSzablony("pl");
        // Templates come back sorted by name, so "Akcja" is first and the updated "Przykład" is at
        // index 1.
        Assert.Equal(new[] { "Akcja", "Przykład" }, pl.Select(s => s.Nazwa));
        Assert.Equal(("nowy", "<p>nowy</p>", "Nowy temat"), (pl[1].TrescTxt, pl[1].TrescHtml, pl[1].Temat));

        var en = BazaDanych.PobierzSzablony("en");
        Assert.Equal(new[] { "Przykład", "Sample" }, en.Select(s => s.Nazwa));
        Assert.Equal("New subject", en[0].Temat);
    }

    [Fact]
    public void PobierzUstawienie_BrakKlucza_DajeDomyslna()
    {
        BazaDanych.InicjalizujBaze();

        // "DelayMax" is not among the seeded keys, so the second argument is returned.
        Assert.Equal("2", BazaDanych.PobierzUstawienie("DelayMax", "2"));
    }
}
