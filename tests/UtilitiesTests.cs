using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using Talrenix.Utilities;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// Texts from a language.db as Program sets up ResourceManager.Singleton, and the stored
    /// e-mail password.
    /// </summary>
    public class UtilitiesTests
    {
        private static ResourceManager Languages(params string[] rows)
        {
            string path = Path.Combine(Path.GetTempPath(), "util-lang-" + Guid.NewGuid().ToString("N") + ".db");
            using (var c = new SQLiteConnection("Data Source=" + path))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = "CREATE TABLE resources (culture TEXT NOT NULL, name TEXT NOT NULL, value TEXT, PRIMARY KEY (culture, name))";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO resources VALUES (@c, @n, @v)";
                for (int i = 0; i < rows.Length; i += 3)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@c", rows[i]);
                    cmd.Parameters.AddWithValue("@n", rows[i + 1]);
                    cmd.Parameters.AddWithValue("@v", rows[i + 2]);
                    cmd.ExecuteNonQuery();
                }
            }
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
            Assert.Equal("Übernehmen", rm.GetString("dialog_Apply", german));
            Assert.Equal("Cancel", rm.GetString("dialog_Cancel", german));
            Assert.Null(rm.GetString("no_such_key", german));
            rm.ThrowExceptionNotFound = true;
            Assert.ThrowsAny<Exception>(() => rm.GetString("dialog_Cancel", german));
        }

        [Fact]
        public void EmptyTranslationIsRedirectedToTheDefaultLanguageOnlyWhenRedirectEmpty()
        {
            var rm = Languages("en", "menu_File", "File", "fr", "menu_File", "");
            CultureInfo french = CultureInfo.GetCultureInfo("fr");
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
            Assert.NotEqual("s3cret pässword", XTea.Decrypt(stored, "other key"));
        }
    }
}
