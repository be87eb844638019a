using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Resource manager over an SQLite language database with the table
    /// resources (culture, name, value); all texts are read once when it is created.
    /// </summary>
    public class DbResourceManager : ResourceManager
    {
        public DbResourceManager(string path)
        {
            using (var connection = new SQLiteConnection("Data Source=" + path + ";Read Only=True"))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT culture, name, value FROM resources";
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Dictionary<string, string> table;
                            string culture = reader.GetString(0);
                            if (!tables.TryGetValue(culture, out table))
                                tables.Add(culture, table = new Dictionary<string, string>());
                            table[reader.GetString(1)] = reader.IsDBNull(2) ? "" : reader.GetString(2);
                        }
                    }
                }
            }
        }
    }
}
