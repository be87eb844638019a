using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Talrenix.Database
{
    /// <summary>
    /// User table in an SQLite file. The table is created if missing and every row is handed to
    /// AddUser; changes then run in a transaction that Commit makes lasting and Dispose drops.
    /// </summary>
    public abstract class UserDatabase : IDisposable
    {
        protected IDbConnection connection;
        protected IDbTransaction transaction;

        public event EventHandler Committed;

        protected UserDatabase(string path, string table)
        {
            connection = new SQLiteConnection("Data Source=" + path.Replace('\\', Path.DirectorySeparatorChar));
            connection.Open();
            string[] names, types;
            CreateTable(out names, out types);
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = DbMethods.GetTableCreator(DatabaseType.Sqlite, table, names, types);
                command.ExecuteNonQuery();
                DbMethods.SetGet(command, table);
                using (IDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        AddUser(values);
                    }
            }
            transaction = connection.BeginTransaction();
        }

        /// <summary>
        /// Gives the column names (with '@') and SQL types of the table.
        /// </summary>
        protected abstract void CreateTable(out string[] paramnames, out string[] paramtypes);

        /// <summary>
        /// Takes one stored row, in column order.
        /// </summary>
        protected abstract void AddUser(object[] values);

        /// <summary>
        /// Commits the pending changes and starts a new transaction; false if the commit failed.
        /// </summary>
        public bool Commit()
        {
            try
            {
                transaction.Commit();
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                transaction.Dispose();
                transaction = connection.BeginTransaction();
            }
            if (Committed != null) Committed(this, EventArgs.Empty);
            return true;
        }

        public void Dispose()
        {
            transaction.Dispose();
            connection.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
