// Stand-in for System.Data.OleDb with the Jet engine (Windows only): OLE DB connection strings run on SQLite, the file in Data Source being the database.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection : SqliteConnection
	{
		public OleDbConnection(string connectionString) : base("Data Source=" + new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"])
		{
		}

		public override SqliteCommand CreateCommand() => new OleDbCommand { Connection = this, Transaction = Transaction };
	}

	public class OleDbCommand : SqliteCommand
	{
		public override string CommandText
		{
			get { return base.CommandText; }
			set { base.CommandText = value.Replace("@@IDENTITY", "last_insert_rowid()"); }
		}
	}

	public class OleDbDataAdapter : DbDataAdapter
	{
	}
}
