/*
 * Keeps all persistent data in one SQLite file: key/value settings and per-language mail
 * templates. InicjalizujBaze creates the folder and both tables, adds a missing column to older
 * databases, and seeds defaults. Every other method opens its own short-lived connection and
 * assumes those tables already exist, so initialisation has to run first. Settings are written as
 * upserts on the key. Templates are upserted by the pair of name and language.
 */
using System.IO;
using Microsoft.Data.Sqlite;

namespace eldanix
{
    /// <summary>
    /// One row of the Szablony table. PobierzSzablony fills it, and text columns stored as NULL
    /// come back as empty strings.
    /// </summary>
    public class SzablonMaila
    {
        public int Id { get; set; }
        public string Nazwa { get; set; } = "";
        public string Temat { get; set; } = "";
        public string TrescTxt { get; set; } = "";
        public string TrescHtml { get; set; } = "";
        public string Jezyk { get; set; } = "pl";
    }

    public static class BazaDanych
    {
        /// <summary>
        /// The database lives in a "dane" subfolder next to the executable, not in a per-user
        /// location. Each access recomputes the path from AppDomain's base directory.
        /// </summary>
        private static string DbPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane", "mailer_db.sqlite");
        private static string ConnectionString => $"Data Source={DbPath}";

        /// <summary>
        /// Safe to call on every start, because each step is idempotent: CREATE TABLE IF NOT
        /// EXISTS, a column check before ALTER, INSERT OR IGNORE for settings, and template seeding
        /// only into an empty table.
        /// </summary>
        public static void InicjalizujBaze()
        {
            string folderDane = Path.GetDirectoryName(DbPath)!;
            if (!Directory.Exists(folderDane)) Directory.CreateDirectory(folderDane);

            using (var conn = new SqliteConnection(ConnectionString))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = @"
                CREATE TABLE IF NOT EXISTS Ustawienia (
                    Klucz TEXT PRIMARY KEY,
                    Wartosc TEXT
                );
            
                CREATE TABLE IF NOT EXISTS Szablony (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    Nazwa TEXT NOT NULL,
                    Temat TEXT,
                    TrescTxt TEXT,
                    TrescHtml TEXT,
                    Jezyk TEXT NOT NULL
                );";
                cmd.ExecuteNonQuery();

                // --- MIGRACJA BAZY DLA NOWEJ WERSJI ---
                cmd.CommandText = "PRAGMA table_info(Szablony)";
                bool maTemat = false;
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (reader.GetString(1).Equals("Temat", StringComparison.OrdinalIgnoreCase))
                        { maTemat = true; break; }
                    }
                }
                if (!maTemat)
                {
                    cmd.CommandText = "ALTER TABLE Szablony ADD COLUMN Temat TEXT DEFAULT ''";
                    cmd.ExecuteNonQuery();
                }

                // The default password goes through the same encryption that KonfigWindow uses, so
                // OdszyfrujHaslo can read it back. It is computed on every start but stored only
                // when no SmtpHaslo row exists yet.
                string defHaslo = Syfer.ZaszyfrujHaslo("TwojeHaslo");

                // Klucz is the primary key, so INSERT OR IGNORE skips any key that is already
                // present. Values the user saved earlier are never overwritten, and only missing
                // keys receive defaults.
                cmd.CommandText = @"
                    -- Domyślne SMTP
                    INSERT OR IGNORE INTO Ustawienia (Klucz, Wartosc) VALUES ('SmtpEmail', 'twojMail@domena.pl');
                    INSERT OR IGNORE INTO Ustawienia (Klucz, Wartosc) VALUES ('SmtpHaslo', $haslo);
                    INSERT OR IGNORE INTO Ustawienia (Klucz, Wartosc) VALUES ('SmtpHost', 'smtp.domena.pl');
                    INSERT OR IGNORE INTO Ustawienia (Klucz, Wartosc) VALUES ('SmtpPort', '465');

                    -- Domyślne nagłówki PL
                    INSERT OR IGNORE INTO Ustawienia (Klucz, Wartosc) VALUES ('HeaderAdres_pl', 'kontakt@domena.pl');
                    INSERT OR IGNORE INTO Ustawienia (Klucz, Wartosc) VALUES ('HeaderNadawca_pl', 'Nazwa Firmy');

                    -- Domyślne nagłówki EN
                    INSERT OR IGNORE INTO Ustawienia (Klucz, Wartosc) VALUES ('HeaderAdres_en', 'contact@domain.com');
                    INSERT OR IGNORE INTO Ustawienia (Klucz, Wartosc) VALUES ('HeaderNadawca_en', 'Company Name');
                ";
                cmd.Parameters.AddWithValue("$haslo", defHaslo);
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT COUNT(*) FROM Szablony";
                var count = cmd.ExecuteScalar();
                // ExecuteScalar can return null or DBNull, and both are treated as 0. The two
                // sample templates, one Polish and one English, are inserted only when the table
                // holds no rows at all, so deleting only one sample never brings it back.
                if ((count != null && count != DBNull.Value ? Convert.ToInt64(count) : 0) == 0)
                {
                    cmd.CommandText = @"
                        INSERT INTO Szablony (Nazwa, Temat, TrescTxt, TrescHtml, Jezyk) 
                        VALUES (
                            'Przykład', 
                            'Tytuł testowy PL',
                            'Dzień dobry {FIRMA},' || char(10) || char(10) || 'Oto polska oferta.', 
                            '<h2>Dzień dobry {FIRMA},</h2><p>Oto <strong>polska</strong> oferta!</p>', 
                            'pl'
                        );

                        INSERT INTO Szablony (Nazwa, Temat, TrescTxt, TrescHtml, Jezyk) 
                        VALUES (
                            'Sample', 
                            'Test subject EN',
                            'Good morning {COMPANY},' || char(10) || char(10) || 'Here is the English offer.', 
                            '<h2>Good morning {COMPANY},</h2><p>Here is the <strong>English</strong> offer!</p>', 
                            'en'
                        );
                    ";
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static void ZapiszUstawienie(string klucz, string wartosc)
        {
            using (var conn = new SqliteConnection(ConnectionString))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "INSERT OR REPLACE INTO Ustawienia (Klucz, Wartosc) VALUES ($klucz, $wartosc)";
                cmd.Parameters.AddWithValue("$klucz", klucz);
                cmd.Parameters.AddWithValue("$wartosc", wartosc ?? "");
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A missing key makes ExecuteScalar return null, and then domyslna is returned. A row
        /// whose Wartosc is NULL yields DBNull, whose ToString is "", so it returns an empty string
        /// rather than the default. ZapiszUstawienie always stores "" instead of null.
        /// </summary>
        public static string PobierzUstawienie(string klucz, string domyslna = "")
        {
            using (var conn = new SqliteConnection(ConnectionString))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT Wartosc FROM Ustawienia WHERE Klucz = $klucz";
                cmd.Parameters.AddWithValue("$klucz", klucz);
                var res = cmd.ExecuteScalar();
                return res != null ? res.ToString() ?? domyslna : domyslna;
            }
        }

        /// <summary>
        /// Returns only the templates whose Jezyk matches exactly ("pl" and "en" as seeded), sorted
        /// by name. An unknown language gives an empty list. Jezyk is copied from the argument
        /// rather than read from the row.
        /// </summary>
        public static List<SzablonMaila> PobierzSzablony(string jezyk)
        {
            var szablony = new List<SzablonMaila>();
            using (var conn = new SqliteConnection(ConnectionString))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT Id, Nazwa, TrescTxt, TrescHtml, Temat FROM Szablony WHERE Jezyk = $jezyk ORDER BY Nazwa";
                cmd.Parameters.AddWithValue("$jezyk", jezyk);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        szablony.Add(new SzablonMaila
                        {
                            Id = reader.GetInt32(0),
                            Nazwa = reader.GetString(1),
                            TrescTxt = reader.IsDBNull(2) ? "" : reader.GetString(2),
                            TrescHtml = reader.IsDBNull(3) ? "" : reader.GetString(3),
                            Temat = reader.IsDBNull(4) ? "" : reader.GetString(4),
                            Jezyk = jezyk
                        });
                    }
                }
            }
            return szablony;
        }

        /// <summary>
        /// The schema has no unique constraint on (Nazwa, Jezyk), so the existing row is found by
        /// lookup first. A match is updated in place and keeps its name and language; otherwise a
        /// new row is inserted. The same name can therefore exist once per language.
        /// </summary>
        public static void ZapiszSzablon(string nazwa, string txt, string html, string jezyk, string temat)
        {
            using (var conn = new SqliteConnection(ConnectionString))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT Id FROM Szablony WHERE Nazwa = $nazwa AND Jezyk = $jezyk";
                cmd.Parameters.AddWithValue("$nazwa", nazwa);
                cmd.Parameters.AddWithValue("$jezyk", jezyk);
                var res = cmd.ExecuteScalar();

                var cmdSave = conn.CreateCommand();
                // ExecuteScalar returns the Id of the first matching row, or null when there is
                // none, which selects INSERT.
                if (res != null)
                {
                    cmdSave.CommandText = "UPDATE Szablony SET TrescTxt=$txt, TrescHtml=$html, Temat=$temat WHERE Id=$id";
                    cmdSave.Parameters.AddWithValue("$id", res);
                }
                else
                {
                    cmdSave.CommandText = "INSERT INTO Szablony (Nazwa, TrescTxt, TrescHtml, Jezyk, Temat) VALUES ($nazwa, $txt, $html, $jezyk, $temat)";
                }

                // All five parameters are bound for both statements. Null texts are stored as ""
                // so that later reads see no NULLs.
                cmdSave.Parameters.AddWithValue("$nazwa", nazwa);
                cmdSave.Parameters.AddWithValue("$txt", txt ?? "");
                cmdSave.Parameters.AddWithValue("$html", html ?? "");
                cmdSave.Parameters.AddWithValue("$jezyk", jezyk);
                cmdSave.Parameters.AddWithValue("$temat", temat ?? "");
                cmdSave.ExecuteNonQuery();
            }
        }
    }
}
