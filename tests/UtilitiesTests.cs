/*
 * Builds throwaway SQLite files in the temp folder and checks lookups against them. The language
 * helper writes a resources table and hands it to DbResourceManager. The user test opens
 * LpaUserDatabase twice on one file to see what survives a commit and what a rollback undoes. The
 * colour test instead reads the colors.ini beside the test binary and compares it with what
 * LpaSettings.Colors loaded.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// Texts from a language.db as Program sets up ResourceManager.Singleton, the stored e-mail
    /// password, the user database and the colours of colors.ini.
    /// </summary>
    public class UtilitiesTests
    {
        /// <summary>
        /// The rows are flat triples of culture, name and value; a length that is not a multiple of
        /// 3 throws IndexOutOfRangeException in the loop.
        /// </summary>
        private static ResourceManager Languages(params string[] rows)
        {
            string path = Path.Combine(Path.GetTempPath(), "util-lang-" + Guid.NewGuid().ToString("N") + ".db");
            using (var c = new SQLiteConnection("Data Source=" + path))
            {
                c.Open();
                var cmd = c.CreateCommand();
                // The key is culture plus name, so a repeated pair makes its insert fail.
                cmd.CommandText = "CREATE TABLE resources (culture TEXT NOT NULL, name TEXT NOT NULL, value TEXT, PRIMARY KEY (culture, name))";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO resources VALUES (@c, @n, @v)";
                for (int i = 0; i < rows.Length; i += 3)
                {
                    // The one command is reused for every row, so old parameters are cleared
                    // before new ones are added.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@c", rows[i]);
                    cmd.Parameters.AddWithValue("@n", rows[i + 1]);
                    cmd.Parameters.AddWithValue("@v", rows[i + 2]);
                    cmd.ExecuteNonQuery();
                }
            }
            // The using block has already closed the connection, and the file is deleted right
            // after, so every lookup below relies on what the constructor read.
            var rm = new DbResourceManager(path);
            File.Delete(path);
            rm.DefaultLanguage = "en";
            return rm;
        }

        [Fact]
        public void TextComesFromTheChosenCultureOrItsParentElseTheDefaultLanguage()
        {
            var rm = Languages("en", "dialog_Apply", "Apply", "en", "dialog_Cancel", "Cancel", "de", "dialog_Apply", "Übernehmen");
            CultureInfo german = CultureInfo.GetCultureInfo("de-DE");
            // de-DE has no rows of its own, so the key is found under its parent culture "de".
            Assert.Equal("Übernehmen", rm.GetString("dialog_Apply", german));
            // The key is missing from both German cultures, so the default language supplies it.
            Assert.Equal("Cancel", rm.GetString("dialog_Cancel", german));
            Assert.Null(rm.GetString("no_such_key", german));
            rm.ThrowExceptionNotFound = true;
            // With the flag set, a key missing from the chosen culture throws instead of falling
            // back, even though "en" has it.
            Assert.ThrowsAny<Exception>(() => rm.GetString("dialog_Cancel", german));
        }

        [Fact]
        public void EmptyTranslationIsRedirectedToTheDefaultLanguageOnlyWhenRedirectEmpty()
        {
            var rm = Languages("en", "menu_File", "File", "fr", "menu_File", "");
            CultureInfo french = CultureInfo.GetCultureInfo("fr");
            // By default an empty string counts as a found translation.
            Assert.Equal("", rm.GetString("menu_File", french));
            rm.RedirectEmpty = true;
            Assert.Equal("File", rm.GetString("menu_File", french));
        }

        [Fact]
        public void EmailPasswordSurvivesEncryptionAndNeedsTheSameKey()
        {
            string stored = XTea.Encrypt("s3cret pässword", "EMAIL_KEY_PLACEHOLDER");
            Assert.DoesNotContain("s3cret", stored);
            Assert.Equal("s3cret pässword", XTea.Decrypt(stored, "EMAIL_KEY_PLACEHOLDER"));
            // A wrong key yields different text rather than throwing.
            Assert.NotEqual("s3cret pässword", XTea.Decrypt(stored, "other key"));
        }

        [Fact]
        public void CommittedUserIsFoundAfterReopeningAndRolledBackChangesAreUndone()
        {
            string path = Path.Combine(Path.GetTempPath(), "util-users-" + Guid.NewGuid().ToString("N") + ".db");
            var anna = new LpaUser("anna", "pw") { SecurityString = "101" };
            using (var db = new LpaUserDatabase(path))
            {
                // QueueAdd returns true but only queues the change.
                Assert.True(db.QueueAdd(new LpaUser("bob", "x")));
                db.Rollback(); // on a new database, as the user manager's Cancel does
                // A new database holds these three users, and the rolled-back bob is absent.
                Assert.Equal(new[] { "admin", "maintenance", "operator" }, db.Users.Select(u => u.Username).OrderBy(n => n));
                Assert.True(db.QueueAdd(anna) && db.Commit());
            }
            using (var db = new LpaUserDatabase(path))
            {
                // Finding an equal user after reopening shows the commit was written to the file.
                Assert.Equal(anna, db.GetUser("anna"));
                Assert.Null(db.GetUser("bob"));
                Assert.Null(db.GetUser("TALRENIX", "EXPERT")); // no expert password was set
                Assert.Equal(new[] { "admin", "anna", "maintenance", "operator" }, db.GetUsers().OrderBy(n => n));
                anna.Password = "new"; // as Change Password does, after the list was read
                Assert.True(db.QueueUpdate(anna) && db.Commit());
                // QueueRemove drops anna from Users at once, before any commit.
                Assert.True(db.QueueRemove(db.GetUser("anna")));
                Assert.DoesNotContain(db.Users, u => u.Username == "anna");
                db.Rollback();
                // Single shows the rollback restored exactly one anna, with no duplicate.
                Assert.Single(db.Users, u => u.Username == "anna");
            }
            File.Delete(path);
        }

        [Fact]
        public void ColoursAreReadFromTheShippedColorsIni()
        {
            // The first line is skipped; each remaining line is name=value with an integer ARGB
            // value, and a line without '=' would fail at l[1].
            string[][] lines = File.ReadAllLines(Path.Combine(Application.StartupPath, "colors.ini")).Skip(1)
                .Select(l => l.Split('=')).ToArray();
            LpaColorSettings colors = LpaSettings.Colors;
            Assert.True(File.Exists(LpaSettings.DirPath + "colors.ini"));
            // Names and values must follow the file's line order.
            Assert.Equal(lines.Select(l => l[0]), colors.ColorNames);
            Assert.Equal(lines.Select(l => int.Parse(l[1])), colors.ColorValues);
            // A colour set from its value is not the equal-valued named default (Color.DimGray).
            Assert.Equal(Color.FromArgb(int.Parse(lines.Single(l => l[0] == "ScanImageColors.Seal")[1])), colors.ImageColors.Seal);
        }
    }
}
