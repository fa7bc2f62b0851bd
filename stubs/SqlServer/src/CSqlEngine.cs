// Stands in for SQL Server: turns the T-SQL that the HL7 data layer sends into SQLite statements
// (Mono.Data.Sqlite), one SQLite file per catalog, and gives result columns SQL Server types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
	/// <summary>
	/// What one statement gave back. Verb is the TDS CurCmd that carries a row count (0xC1 SELECT,
	/// 0xC3 INSERT, 0xC4 DELETE, 0xC5 UPDATE), or 0 for none. Names is null when no rows come back.
	/// </summary>
	internal class CResult
	{
		public ushort Verb;
		public long Count;
		public string[] Names;
		public string[] Types;
		public List<object[]> Rows;
	}

	/// <summary>
	/// One client's SQLite connection. Datetimes are stored as text "yyyy-MM-dd HH:mm:ss.fff";
	/// T-SQL date literals (M/d/yyyy [HH:mm:ss]) are rewritten to that form.
	/// fnL_GetAppointments(start, end) lists [Unique ID] and [Appt Date] of each occurrence of a
	/// [Repeat Appointment] row between the two dates: from [Starting Date] every [Interval] days
	/// ([Repeat Basis] 0), weeks (1), months (2) or years (3) until [Ending Date] (none: no end).
	/// </summary>
	internal class CSqlEngine
	{
		private const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.Singleline;
		private const string TypeNames = "bigint|int|smallint|tinyint|bit|datetime|smalldatetime|n?varchar|n?char|n?text|uniqueidentifier|float|real|money|decimal|numeric|image|varbinary|binary";
		private const string IsoFormat = "yyyy-MM-dd HH:mm:ss.fff";

		private static readonly Regex Literal = new Regex(@"('(?:[^']|'')*')");
		private static readonly Regex Param = new Regex(@"(?<![@\w])@\w+");
		private static readonly Regex LineKeyword = new Regex(@"\G(CREATE|ALTER|GRANT|GO)\b", Opt);
		private static readonly Regex ExistsProbe = new Regex(@"^IF\s+(NOT\s+)?EXISTS\s*\(\s*SELECT\s+\*\s+FROM\s+(?:\[?dbo\]?\.)?\[?sysobjects\]?\s+WHERE\s+id\s*=\s*object_id\s*\(\s*N?'([^']*)'\s*\)(?:\s+AND\s+OBJECTPROPERTY\s*\(\s*id\s*,\s*N?'(\w+)'\s*\)\s*=\s*1)?\s*\)(.*)$", Opt);
		private static readonly Regex AlterConstraint = new Regex(@"^ALTER\s+TABLE\s+(\S+)\s+ADD\s+(CONSTRAINT\b.*)$", Opt);
		private static readonly Regex KeyConstraint = new Regex(@"CONSTRAINT\s+(\S+)\s+(?:PRIMARY\s+KEY|UNIQUE)\s*\(([^)]*)\)", Opt);
		private static readonly Regex InsertValues = new Regex(@"^\s*INSERT\s+(?:INTO\s+)?(\[[^\]]+\]|\w+)\s+VALUES\b", Opt);
		private static readonly Regex Appointments = new Regex(@"\bfnL_GetAppointments\s*\(\s*'([^']*)'\s*,\s*'([^']*)'\s*\)", Opt);
		private static readonly Regex DateText = new Regex(@"^'(\d{1,2}/\d{1,2}/\d{4}|\d{4}-\d{2}-\d{2})(\s+\d{1,2}:\d{2}(:\d{2}(\.\d{1,7})?)?(\s*[AP]M)?)?'$", Opt);
		private static readonly Regex IsoValue = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}(\.\d+)?$");

		// T-SQL words with their SQLite forms, for every statement (outside string literals)
		private static readonly string[,] Common =
		{
			{ @"\[dbo\]\.|\bdbo\.", "" },
			{ @"@@IDENTITY\b|\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()" },
			{ @"\bGETDATE\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f','now','localtime')" },
			{ @"\bNEWID\s*\(\s*\)", "(SELECT substr(h,1,8)||'-'||substr(h,9,4)||'-'||substr(h,13,4)||'-'||substr(h,17,4)||'-'||substr(h,21) FROM (SELECT hex(randomblob(16)) AS h))" },
			{ @"\b(NON)?CLUSTERED\b|\b(TEXTIMAGE_)?ON\s+\[PRIMARY\]|\bWITH\s+(NO)?CHECK\b|\bWITH\s+FILLFACTOR\s*=\s*\d+|\bNOT\s+FOR\s+REPLICATION\b|\bCOLLATE\s+\w+", "" },
			{ @"(?<![\w\]])N$", "" },	// N'...' literals
		};

		// column definitions in CREATE TABLE and ALTER TABLE ... ADD
		private static readonly string[,] Definitions =
		{
			{ @"(?<=[\]\w]\s+)\[(" + TypeNames + @")\]", "$1" },
			{ @"\b(n?varchar|n?char|varbinary|binary|decimal|numeric)\s+\(", "$1(" },
			{ @"\(\s*max\s*\)", "" },
			{ @"(?<=[\]\w]\s+)(n?varchar|n?char|n?text)\b(\(\s*\d+\s*\))?", "$0 COLLATE NOCASE" },	// SQL Server's default collation ignores case
		};

		private string m_Folder;
		private string m_Login;
		private SqliteConnection m_Conn;
		public string Database;

		public CSqlEngine(string folder)
		{
			m_Folder = folder;
		}

		/// <summary>
		/// Opens (creating when missing) the catalog's file; the first catalog opened is the one a
		/// connection reset goes back to.
		/// </summary>
		public void Open(string catalog)
		{
			if (catalog.IndexOfAny(new char[] { '/', '\\', '\0' }) >= 0 || catalog.StartsWith("."))
				throw new Exception("Cannot open database \"" + catalog + "\" requested by the login.");
			SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(m_Folder, catalog + ".db"));
			conn.Open();
			NonQuery(conn, "PRAGMA busy_timeout = 10000");
			if (m_Conn != null)
				m_Conn.Dispose();
			m_Conn = conn;
			Database = catalog;
			if (m_Login == null)
				m_Login = catalog;
		}

		public void Reset()
		{
			if (Database != m_Login)
				Open(m_Login);
		}

		public void Execute(string sql, Dictionary<string, object> pars, List<CResult> results)
		{
			foreach (string statement in Split(sql))
				Run(statement, pars, results);
		}

		private void Run(string statement, Dictionary<string, object> pars, List<CResult> results)
		{
			Match m = ExistsProbe.Match(statement);
			if (m.Success)
			{
				string kind = !m.Groups[3].Success ? null : m.Groups[3].Value.ToLower() == "isusertable" ? "table" : m.Groups[3].Value.ToLower() == "isview" ? "view" : "?";
				bool exists = Scalar("SELECT count(*) FROM sqlite_master WHERE name = @n COLLATE NOCASE AND (@t IS NULL OR type = @t)",
					"@n", Regex.Replace(m.Groups[2].Value, @"^\[?dbo\]?\.|[\[\]]", ""), "@t", kind) > 0;
				if (exists != m.Groups[1].Success && m.Groups[4].Value.Trim() != "")
					Run(m.Groups[4].Value.Trim(), pars, results);
				else
					results.Add(new CResult());
				return;
			}

			string verb = Regex.Match(statement, @"^\w*").Value.ToUpper();
			if (verb == "USE")
				Open(statement.Substring(3).Trim().Trim('[', ']'));
			if (verb == "USE" || verb == "GRANT" || verb == "DENY" || verb == "REVOKE" || verb == "SET")
			{
				results.Add(new CResult());
				return;
			}

			string sql = Translate(statement, verb == "CREATE" || verb == "ALTER");
			m = AlterConstraint.Match(sql);
			if (m.Success)
			{
				// primary keys and unique constraints become unique indexes; the others are taken as done
				foreach (Match key in KeyConstraint.Matches(m.Groups[2].Value))
					NonQuery(m_Conn, "CREATE UNIQUE INDEX IF NOT EXISTS " + key.Groups[1].Value + " ON " + m.Groups[1].Value + " (" + key.Groups[2].Value + ")");
				results.Add(new CResult());
				return;
			}
			m = InsertValues.Match(sql);
			if (m.Success)
				sql = sql.Insert(m.Groups[1].Index + m.Groups[1].Length, NonIdentityColumns(m.Groups[1].Value));
			m = Appointments.Match(sql);
			if (m.Success)
			{
				FillAppointments(DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), DateTime.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
				sql = sql.Remove(m.Index, m.Length).Insert(m.Index, "temp.fnL_GetAppointments");
			}

			using (SqliteCommand cmd = new SqliteCommand(sql, m_Conn))
			{
				foreach (string name in ParameterNames(sql))
				{
					if (!pars.ContainsKey(name))
						throw new Exception("Must declare the scalar variable \"" + name + "\".");
					cmd.Parameters.Add(new SqliteParameter(name, Bindable(pars[name])));
				}
				if (verb == "SELECT" || verb == "WITH")
					results.Add(Query(cmd));
				else
				{
					int count = cmd.ExecuteNonQuery();
					ushort code = verb == "INSERT" ? (ushort)0xC3 : verb == "DELETE" ? (ushort)0xC4 : verb == "UPDATE" ? (ushort)0xC5 : (ushort)0;
					results.Add(new CResult { Verb = code, Count = code == 0 ? 0 : count });
				}
			}
		}

		#region translation
		/// <summary>
		/// Splits a batch at semicolons, at GO lines and before CREATE, ALTER or GRANT at the start
		/// of a line; comments are dropped.
		/// </summary>
		private static List<string> Split(string sql)
		{
			List<string> list = new List<string>();
			StringBuilder cur = new StringBuilder();
			int depth = 0;
			bool lineStart = true;
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c == '\'' || c == '[' || c == '"')
				{
					// copy the literal or quoted name whole; a doubled closing character stays inside
					char end = c == '[' ? ']' : c;
					int j = i + 1;
					while (j < sql.Length && !(sql[j] == end && (j + 1 == sql.Length || sql[j + 1] != end)))
						j += sql[j] == end ? 2 : 1;
					j = Math.Min(j, sql.Length - 1);
					cur.Append(sql, i, j - i + 1);
					i = j;
					lineStart = false;
					continue;
				}
				if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
				{
					while (i + 1 < sql.Length && sql[i + 1] != '\n')
						i++;
					continue;
				}
				if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
				{
					int close = sql.IndexOf("*/", i + 2);
					i = close < 0 ? sql.Length : close + 1;
					cur.Append(' ');
					continue;
				}
				depth += c == '(' ? 1 : c == ')' ? -1 : 0;
				Match keyword = depth == 0 && lineStart ? LineKeyword.Match(sql, i) : Match.Empty;
				if (c == ';' || keyword.Success)
				{
					if (cur.ToString().Trim() != "")
						list.Add(cur.ToString().Trim());
					cur.Length = 0;
					if (c == ';')
						continue;
					if (keyword.Value.ToUpper() == "GO")
					{
						i++;
						continue;
					}
				}
				cur.Append(c);
				lineStart = c == '\n' || (lineStart && char.IsWhiteSpace(c));
			}
			if (cur.ToString().Trim() != "")
				list.Add(cur.ToString().Trim());
			return list;
		}

		private static string Translate(string statement, bool definitions)
		{
			string[] parts = Literal.Split(statement);	// odd entries are quoted literals
			for (int i = 0; i < parts.Length; i++)
			{
				if (i % 2 == 1)
				{
					Match m = DateText.Match(parts[i]);
					DateTime d;
					if (m.Success && DateTime.TryParse(parts[i].Trim('\''), CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
						parts[i] = "'" + d.ToString(IsoFormat, CultureInfo.InvariantCulture) + "'";
					continue;
				}
				if (i + 1 == parts.Length)
					parts[i] += " ";	// lets "N$" match only before a literal
				for (int k = 0; k < Common.GetLength(0); k++)
					parts[i] = Regex.Replace(parts[i], Common[k, 0], Common[k, 1], Opt);
				for (int k = 0; definitions && k < Definitions.GetLength(0); k++)
					parts[i] = Regex.Replace(parts[i], Definitions[k, 0], Definitions[k, 1], Opt);
			}
			string sql = string.Concat(parts).Trim();
			if (definitions && Regex.IsMatch(sql, @"\bIDENTITY\b", Opt))
			{
				// the identity column becomes SQLite's rowid, so no other primary key may stay
				sql = Regex.Replace(sql, @"(,\s*)?(CONSTRAINT\s+\S+\s+)?PRIMARY\s+KEY(\s*\([^)]*\))?", "", Opt);
				sql = Regex.Replace(sql, @"\b\w+\s+IDENTITY\s*(\(\s*\d+\s*,\s*\d+\s*\))?", "INTEGER PRIMARY KEY AUTOINCREMENT", Opt);
			}
			return sql;
		}

		private static IEnumerable<string> ParameterNames(string sql)
		{
			List<string> names = new List<string>();
			string[] parts = Literal.Split(sql);
			for (int i = 0; i < parts.Length; i += 2)
				foreach (Match m in Param.Matches(parts[i]))
					if (!names.Contains(m.Value))
						names.Add(m.Value);
			return names;
		}

		/// <summary>
		/// " (col, ...)" for an INSERT without a column list into a table with an identity column,
		/// which SQL Server fills by itself; "" otherwise.
		/// </summary>
		private string NonIdentityColumns(string table)
		{
			List<string> columns = new List<string>();
			bool identity = false;
			using (SqliteCommand cmd = new SqliteCommand("PRAGMA table_info(" + table + ")", m_Conn))
			using (SqliteDataReader r = cmd.ExecuteReader())
			{
				while (r.Read())
				{
					if (Convert.ToInt32(r["pk"]) == 1 && Convert.ToString(r["type"]).ToUpper() == "INTEGER")
						identity = true;
					else
						columns.Add("[" + r["name"] + "]");
				}
			}
			return identity ? " (" + string.Join(", ", columns) + ")" : "";
		}

		private static object Bindable(object v)
		{
			if (v == null)
				return DBNull.Value;
			if (v is DateTime)
				return ((DateTime)v).ToString(IsoFormat, CultureInfo.InvariantCulture);
			if (v is Guid)
				return v.ToString().ToUpper();
			if (v is bool)
				return (bool)v ? 1L : 0L;
			if (v is decimal || v is float)
				return Convert.ToDouble(v);
			if (v is byte || v is short || v is int)
				return Convert.ToInt64(v);
			return v;
		}
		#endregion

		#region results
		private CResult Query(SqliteCommand cmd)
		{
			CResult res = new CResult { Verb = 0xC1, Rows = new List<object[]>() };
			using (SqliteDataReader r = cmd.ExecuteReader())
			{
				int n = r.FieldCount;
				res.Names = new string[n];
				res.Types = new string[n];
				for (int i = 0; i < n; i++)
				{
					res.Names[i] = r.GetName(i);
					res.Types[i] = DeclaredType(r.GetDataTypeName(i) ?? "");
				}
				while (r.Read())
				{
					object[] row = new object[n];
					for (int i = 0; i < n; i++)
						row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
					res.Rows.Add(row);
				}
			}
			for (int i = 0; i < res.Names.Length; i++)
			{
				if (res.Types[i] == null)
					res.Types[i] = ValueType(res.Rows, i);
				foreach (object[] row in res.Rows)
					if (row[i] != null)
						row[i] = Normalize(res.Types[i], row[i]);
			}
			res.Count = res.Rows.Count;
			return res;
		}

		/// <summary>
		/// SQL Server type from a column's declared type; null for an expression.
		/// </summary>
		private static string DeclaredType(string declared)
		{
			string t = declared.ToLower();
			foreach (string name in new string[] { "bigint", "smallint", "tinyint", "int", "bit", "uniqueidentifier" })
				if (t.StartsWith(name) || (name == "int" && t.Contains("int")))
					return name;
			if (t.Contains("date") || t.Contains("time"))
				return "datetime";
			if (t.Contains("char") || t.Contains("text"))
				return t.StartsWith("n") ? "nvarchar" : "varchar";
			if (t.Contains("binary") || t.Contains("image") || t.Contains("blob"))
				return "varbinary";
			if (Regex.IsMatch(t, "float|real|double|money|decimal|numeric"))
				return "float";
			return null;
		}

		/// <summary>
		/// Type of an expression column from its values: count(*) and other integers are int (bigint
		/// past its range), text in the stored datetime form is datetime, other text nvarchar.
		/// </summary>
		private static string ValueType(List<object[]> rows, int i)
		{
			string type = null;
			foreach (object[] row in rows)
			{
				object v = row[i];
				string t = v == null ? null : v is long ? ((long)v == (int)(long)v ? "int" : "bigint") : v is double ? "float"
					: v is byte[] ? "varbinary" : IsoValue.IsMatch(v.ToString()) ? "datetime" : "nvarchar";
				if (t != null && type != "bigint" && type != "nvarchar")
					type = type == "datetime" && t != "datetime" ? "nvarchar" : t;
			}
			return type ?? "int";
		}

		private static object Normalize(string type, object v)
		{
			switch (type)
			{
				case "bigint": case "int": case "smallint": case "tinyint": return Convert.ToInt64(v);
				case "bit": return v is bool ? v : Convert.ToInt64(v) != 0;
				case "float": return Convert.ToDouble(v);
				case "datetime": return v is DateTime ? v : DateTime.Parse(v.ToString(), CultureInfo.InvariantCulture);
				case "uniqueidentifier": return v is Guid ? v : new Guid(v.ToString());
				case "varbinary": return v as byte[] ?? Encoding.UTF8.GetBytes(v.ToString());
				default: return v is DateTime ? ((DateTime)v).ToString(IsoFormat, CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
			}
		}
		#endregion

		/// <summary>
		/// Fills temp.fnL_GetAppointments with the occurrences between the two dates (whole days).
		/// </summary>
		private void FillAppointments(DateTime from, DateTime to)
		{
			NonQuery(m_Conn, "DROP TABLE IF EXISTS temp.fnL_GetAppointments");
			NonQuery(m_Conn, "CREATE TEMP TABLE fnL_GetAppointments ([Unique ID] int, [Appt Date] datetime)");
			List<object[]> series = new List<object[]>();
			using (SqliteCommand cmd = new SqliteCommand("SELECT [Unique ID], [Starting Date], [Ending Date], [Repeat Basis], [Interval] FROM [Repeat Appointment]", m_Conn))
			using (SqliteDataReader r = cmd.ExecuteReader())
			{
				while (r.Read())
					series.Add(new object[] { r.GetValue(0), r.GetValue(1), r.GetValue(2), r.GetValue(3), r.GetValue(4) });
			}
			using (SqliteTransaction tx = m_Conn.BeginTransaction())
			using (SqliteCommand insert = new SqliteCommand("INSERT INTO temp.fnL_GetAppointments VALUES (@id, @date)", m_Conn, tx))
			{
				foreach (object[] s in series)
				{
					DateTime start = Convert.ToDateTime(s[1]).Date;
					DateTime end = s[2] is DateTime && (DateTime)s[2] < to ? ((DateTime)s[2]).Date : to.Date;
					int basis = Convert.ToInt32(s[3]), step = Math.Max(1, Convert.ToInt32(s[4]));
					for (int k = 0; basis >= 0 && basis <= 3; k++)
					{
						DateTime d = basis == 0 ? start.AddDays(k * step) : basis == 1 ? start.AddDays(7 * k * step) : basis == 2 ? start.AddMonths(k * step) : start.AddYears(k * step);
						if (d > end)
							break;
						if (d < from.Date)
							continue;
						insert.Parameters.Clear();
						insert.Parameters.Add(new SqliteParameter("@id", s[0]));
						insert.Parameters.Add(new SqliteParameter("@date", d.ToString(IsoFormat, CultureInfo.InvariantCulture)));
						insert.ExecuteNonQuery();
					}
				}
				tx.Commit();
			}
		}

		private long Scalar(string sql, params object[] nameValues)
		{
			using (SqliteCommand cmd = new SqliteCommand(sql, m_Conn))
			{
				for (int i = 0; i < nameValues.Length; i += 2)
					cmd.Parameters.Add(new SqliteParameter((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value));
				return Convert.ToInt64(cmd.ExecuteScalar());
			}
		}

		private static void NonQuery(SqliteConnection conn, string sql)
		{
			using (SqliteCommand cmd = new SqliteCommand(sql, conn))
				cmd.ExecuteNonQuery();
		}
	}
}
