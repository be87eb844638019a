/*
 * Reads and writes a single-row properties table through an open DbConnection. EnsureHasRow writes
 * the seven header values, GetStringFromProperties reads one column of the first row, and
 * SetStringInProperties updates one column of the row with id '1'. All three discard any
 * exception, so callers cannot tell failure from success except by the empty string that reads
 * return.
 */
using System;
using System.Data;
using System.Data.Common;

namespace Talrenix.Lpa.Library
{
    static class DbProperties
    {
        public static void EnsureHasRow(DbConnection c, string tabelName, LpaDbRowHeader dataHeader)
        {
            try
            {
                using (DbCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "SELECT * FROM " + tabelName;
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        using (DbCommand cmd1 = c.CreateCommand())
                        {
                            if (!reader.HasRows)
                            {
                                cmd1.CommandText = "INSERT INTO " + tabelName + " VALUES ( @p0, @p1, @p2, @p3 , @p4 , @p5 , @p6  )";
                            }
                            else
                            {
                                cmd1.CommandText = "UPDATE " + tabelName + " VALUES ( @p0, @p1, @p2, @p3 , @p4 , @p5 , @p6)";
                            }
                            AddParameter(cmd1, "@p0", dataHeader.ProductID);
                            AddParameter(cmd1, "@p1", dataHeader.Board_Rev);
                            AddParameter(cmd1, "@p2", dataHeader.FW_FPGA_Rev);
                            AddParameter(cmd1, "@p3", dataHeader.Firmw_Rev);
                            AddParameter(cmd1, "@p4", dataHeader.Bootloader_FPGA_Rev);
                            AddParameter(cmd1, "@p5", dataHeader.Bootloader_Rev);
                            AddParameter(cmd1, "@p6", dataHeader.Software_Rev);
                            cmd1.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the column at the given ordinal from the first row only. An empty table, a bad
        /// ordinal, a non-string or null value, or any other exception all give "".
        /// </summary>
        public static string GetStringFromProperties(DbConnection c, string tabelName, int ordinal)
        {
            try
            {
                using (DbCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "SELECT * FROM " + tabelName;
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            return reader.GetString(ordinal);
                        }
                    }
                }
            }
            catch { }
            return "";
        }

        /// <summary>
        /// The column name is placed in the SQL text while the value is bound as a parameter; only
        /// the row with id '1' is changed, and nothing shows whether any row matched.
        /// </summary>
        public static void SetStringInProperties(DbConnection c, string tabelName, string column, string value)
        {
            try
            {
                using (DbCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = string.Format("UPDATE " + tabelName + " SET {0} = @value WHERE id = '1'", column);
                    AddParameter(cmd, "@value", value);
                    cmd.ExecuteNonQuery();
                }
            }
            catch { }
        }

        /// <summary>
        /// Every value is stored as a string through Convert.ToString, so a null object becomes an
        /// empty string rather than a database null.
        /// </summary>
        private static void AddParameter(DbCommand cmd, string name, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = Convert.ToString(value);
            cmd.Parameters.Add(p);
        }
    }
}
