// Stand-in for SQL Server, which is not here: an ADO.NET provider factory that hands the page's own
// T-SQL to SQLite (Microsoft.Data.Sqlite), with what SQLite lacks: GETDATE(), the dbo schema,
// + beside a string literal joining strings, and parameter size 0 meaning the value's own size.
using System;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Stubs
{
    public class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection() { return new SqlServerConnection(); }
        public override DbCommand CreateCommand() { return new SqlServerCommand(); }
        public override DbParameter CreateParameter() { return new SqlServerParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new SqlServerDataAdapter(); }
    }

    public class SqlServerConnection : SqliteConnection
    {
        public override void Open()
        {
            base.Open();
            // Here GETDATE returns text to the whole second. SQL Server returns a datetime value
            // with fractional seconds.
            CreateFunction("GETDATE", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            SqliteCommand attach = base.CreateCommand();
            attach.CommandText = "attach database $file as dbo";
            attach.Parameters.AddWithValue("$file", DataSource);
            attach.ExecuteNonQuery();
        }

        public override SqliteCommand CreateCommand() { return new SqlServerCommand { Connection = this }; }
    }

    public class SqlServerCommand : SqliteCommand
    {
        public override string CommandText
        {
            get { return base.CommandText; }
            set { base.CommandText = Regex.Replace(value ?? "", @"'\s*\+|\+\s*'", m => m.Value[0] == '\'' ? "'||" : "||'"); }
        }
    }

    public class SqlServerParameter : SqliteParameter
    {
        public override int Size
        {
            get { return base.Size; }
            set { base.Size = value == 0 ? -1 : value; }
        }
    }

    public class SqlServerDataAdapter : DbDataAdapter
    {
    }
}
