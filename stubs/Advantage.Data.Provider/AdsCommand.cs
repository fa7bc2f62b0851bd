// Stand-in for the Advantage data provider's command. It turns the Advantage SQL that the data
// layer sends into SQLite and runs it on the connection's SQLite file.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Advantage.Data.Provider
{
	public class AdsCommand : IDisposable
	{
		private AdsParameterCollection m_Parameters = new AdsParameterCollection();

		public AdsCommand()
		{
		}

		public AdsCommand(string CommandText, AdsConnection Connection)
		{
			this.CommandText = CommandText;
			this.Connection = Connection;
		}

		public string CommandText { get; set; }

		public AdsConnection Connection { get; set; }

		public AdsParameterCollection Parameters
		{
			get { return m_Parameters; }
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = Prepare())
				return Run(delegate { return cmd.ExecuteNonQuery(); });
		}

		/// <summary>
		/// Counts and IDs come back as Int32, as the data layer casts them.
		/// </summary>
		public object ExecuteScalar()
		{
			using (SqliteCommand cmd = Prepare())
			{
				object value = Run(delegate { return cmd.ExecuteScalar(); });
				return (value is long) ? (object)Convert.ToInt32(value) : value;
			}
		}

		public AdsDataReader ExecuteReader()
		{
			SqliteCommand cmd = Prepare();
			return new AdsDataReader(Run(delegate { return cmd.ExecuteReader(); }));
		}

		public void Dispose()
		{
		}

		private T Run<T>(Func<T> Action)
		{
			try
			{
				return Action();
			}
			catch (SqliteException e)
			{
				throw new AdsException(e.Message, (int)e.ErrorCode);
			}
		}

		private SqliteCommand Prepare()
		{
			SqliteCommand cmd = new SqliteCommand(Translate(CommandText), Connection.Sqlite);
			foreach (AdsParameter p in m_Parameters)
				cmd.Parameters.Add(new SqliteParameter(p.ParameterName == null ? null : ":" + p.ParameterName.TrimStart(':'), p.Value));
			return cmd;
		}

		/// <summary>
		/// Advantage SQL to SQLite: column types, DEFAULT for the autoincrement column,
		/// Current_TimeStamp(), M/d/yyyy date literals and sp_CreateIndex.
		/// </summary>
		internal static string Translate(string Sql)
		{
			Match index = Regex.Match(Sql, @"EXECUTE\s+PROCEDURE\s+sp_CreateIndex\s*\(\s*'([^']*)'\s*,\s*'[^']*'\s*,\s*'([^']*)'\s*,\s*'([^']*)'", RegexOptions.IgnoreCase);
			if (index.Success)
				return "CREATE INDEX IF NOT EXISTS [" + index.Groups[1].Value + "_" + index.Groups[2].Value + "] ON [" + index.Groups[1].Value + "] (" + index.Groups[3].Value + ")";
			if (Regex.IsMatch(Sql, @"^\s*CREATE\s+TABLE", RegexOptions.IgnoreCase))
			{
				Sql = Regex.Replace(Sql, @"\bAUTOINC\b", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
				Sql = Regex.Replace(Sql, @"\bMEMO\b", "TEXT", RegexOptions.IgnoreCase);
			}
			Sql = Regex.Replace(Sql, @"VALUES\s*\(\s*DEFAULT\b", "VALUES(NULL", RegexOptions.IgnoreCase);
			Sql = Regex.Replace(Sql, @"Current_TimeStamp\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
			return Regex.Replace(Sql, @"'(\d{1,2})/(\d{1,2})/(\d{4})'", delegate(Match m)
			{
				return "'" + new DateTime(int.Parse(m.Groups[3].Value), int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
			});
		}
	}
}
