using System;
using System.Data;
using System.Linq;

namespace Talrenix.Database
{
    public enum DatabaseType
    {
        Sqlite = 0,
    }

    /// <summary>
    /// Builds the SQL of simple table commands. Column names may carry the '@' of their parameter;
    /// every value goes in as a parameter.
    /// </summary>
    public static class DbMethods
    {
        private static string Column(string name)
        {
            return name.TrimStart('@');
        }

        private static void Add(IDbCommand command, string name, object value)
        {
            IDbDataParameter p = command.CreateParameter();
            p.ParameterName = name;
            p.Value = value ?? DBNull.Value;
            command.Parameters.Add(p);
        }

        public static string GetTableCreator(DatabaseType type, string table, string[] names, string[] types)
        {
            if (type != DatabaseType.Sqlite) throw new NotSupportedException("Invalid database type.");
            return "CREATE TABLE IF NOT EXISTS " + table + " (" +
                string.Join(", ", names.Select((n, i) => Column(n) + " " + types[i])) + ")";
        }

        /// <summary>
        /// INSERT of one row; the parameters are named as names (with '@') and take values, or
        /// are left for the caller to fill when values is null.
        /// </summary>
        public static void SetInsertInto(IDbCommand command, string table, string[] names, object[] values = null)
        {
            command.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", names.Select(Column)) +
                ") VALUES (" + string.Join(", ", names.Select(n => "@" + Column(n))) + ")";
            command.Parameters.Clear();
            for (int i = 0; i < names.Length; i++)
                Add(command, "@" + Column(names[i]), values == null ? null : values[i]);
        }

        /// <summary>
        /// SELECT of all rows, or of the rows whose column equals value.
        /// </summary>
        public static void SetGet(IDbCommand command, string table, string column = null, object value = null)
        {
            command.CommandText = "SELECT * FROM " + table + (column == null ? "" : " WHERE " + column + " = @where");
            command.Parameters.Clear();
            if (column != null) Add(command, "@where", value);
        }

        public static void SetUpdate(IDbCommand command, string table, string column, object value, string whereColumn, object whereValue)
        {
            command.CommandText = "UPDATE " + table + " SET " + column + " = @value WHERE " + whereColumn + " = @where";
            command.Parameters.Clear();
            Add(command, "@value", value);
            Add(command, "@where", whereValue);
        }

        public static void SetDelete(IDbCommand command, string table, string column, object value)
        {
            command.CommandText = "DELETE FROM " + table + " WHERE " + column + " = @where";
            command.Parameters.Clear();
            Add(command, "@where", value);
        }
    }
}
