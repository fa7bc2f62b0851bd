// Stand-in for the Advantage data provider's connection. There is no Advantage Database Server
// here: "Data Source" names a SQLite file (Mono.Data.Sqlite), which must exist. As IDbConnection
// it opens, closes and tells its state; commands go through AdsCommand.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Advantage.Data.Provider
{
	public class AdsConnection : IDbConnection
	{
		private SqliteConnection m_Connection;

		public AdsConnection()
		{
			ConnectionString = "";
		}

		public AdsConnection(string ConnectionString)
		{
			this.ConnectionString = ConnectionString;
		}

		public string ConnectionString { get; set; }

		internal SqliteConnection Sqlite
		{
			get { return m_Connection; }
		}

		public void Open()
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = ConnectionString;
			object source;
			builder.TryGetValue("Data Source", out source);
			m_Connection = new SqliteConnection("Data Source=" + source + ";FailIfMissing=True");
			try
			{
				m_Connection.Open();
			}
			catch (SqliteException e)
			{
				m_Connection = null;
				throw new AdsException(e.Message, (int)e.ErrorCode);
			}
		}

		public void Close()
		{
			if (m_Connection != null)
				m_Connection.Close();
			m_Connection = null;
		}

		public ConnectionState State
		{
			get { return m_Connection == null ? ConnectionState.Closed : ConnectionState.Open; }
		}

		public void Dispose()
		{
			Close();
		}

		public int ConnectionTimeout
		{
			get { return 0; }
		}

		public string Database
		{
			get { return ""; }
		}

		/// <summary>
		/// Throws NotSupportedException, whereas the Advantage provider's connection starts a
		/// transaction.
		/// </summary>
		IDbTransaction IDbConnection.BeginTransaction()
		{
			throw new NotSupportedException();
		}

		IDbTransaction IDbConnection.BeginTransaction(IsolationLevel il)
		{
			throw new NotSupportedException();
		}

		void IDbConnection.ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Throws NotSupportedException, whereas the Advantage provider's connection returns a new
		/// command tied to it.
		/// </summary>
		IDbCommand IDbConnection.CreateCommand()
		{
			throw new NotSupportedException();
		}

		public string[] GetTableNames()
		{
			List<string> names = new List<string>();
			using (SqliteCommand cmd = new SqliteCommand("SELECT name FROM sqlite_master WHERE type = 'table'", m_Connection))
			using (SqliteDataReader reader = cmd.ExecuteReader())
			{
				while (reader.Read())
					names.Add(reader.GetString(0));
			}
			return names.ToArray();
		}
	}
}
