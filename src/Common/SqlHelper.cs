/*
 * Runs parameterised SQL against the SQLite database named by the Room connection string. Each
 * Query or Execute opens its own connection through Open and disposes it afterwards, so no
 * transaction or other state spans two calls.
 */
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using Mono.Data.Sqlite;

namespace EvreTix.Common
{
    /// <summary>SQLite 数据库（Web.config 的 Room 连接），新数据库先执行 App_Data/Room.sql 建表</summary>
    public static class SqlHelper
    {
        static SqliteConnection Open()
        {
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["Room"].ConnectionString);
            conn.Open();
            SqliteCommand cmd = Command(conn, "SELECT count(*) FROM sqlite_master");
            // An empty sqlite_master means a new database, so the schema script runs before the
            // first statement; SQLite reports count(*) as a long.
            if ((long)cmd.ExecuteScalar() == 0)
            {
                cmd.CommandText = File.ReadAllText(HttpRuntime.AppDomainAppPath + "App_Data/Room.sql");
                cmd.ExecuteNonQuery();
            }
            return conn;
        }

        static SqliteCommand Command(SqliteConnection conn, string sql, params object[] values)
        {
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            // Parameters are named by position, so the third value becomes @p2; with no values, no
            // parameters are added.
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }

        /// <summary>查询，值按顺序作为参数 @p0、@p1……</summary>
        public static DataTable Query(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
            {
                DataTable dt = new DataTable();
                // The table is filled before the connection is disposed and stays usable after it
                // closes.
                new SqliteDataAdapter(Command(conn, sql, values)).Fill(dt);
                return dt;
            }
        }

        /// <summary>执行，值按顺序作为参数 @p0、@p1……</summary>
        public static void Execute(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
                Command(conn, sql, values).ExecuteNonQuery();
        }
    }
}
