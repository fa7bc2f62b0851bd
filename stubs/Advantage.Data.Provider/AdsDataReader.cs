// Stand-in for the Advantage data provider's reader: the typed getters convert from what
// SQLite stores (integers, text, and dates that Mono.Data.Sqlite parses from the declared type).
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace Advantage.Data.Provider
{
	public class AdsDataReader
	{
		private SqliteDataReader m_Reader;

		internal AdsDataReader(SqliteDataReader Reader)
		{
			m_Reader = Reader;
		}

		public bool Read()
		{
			return m_Reader.Read();
		}

		public void Close()
		{
			m_Reader.Close();
		}

		public bool IsDBNull(int i)
		{
			return m_Reader.IsDBNull(i);
		}

		public string GetString(int i)
		{
			return Convert.ToString(m_Reader.GetValue(i), CultureInfo.InvariantCulture);
		}

		public short GetInt16(int i)
		{
			return Convert.ToInt16(m_Reader.GetValue(i));
		}

		public int GetInt32(int i)
		{
			return Convert.ToInt32(m_Reader.GetValue(i));
		}

		public long GetInt64(int i)
		{
			return Convert.ToInt64(m_Reader.GetValue(i));
		}

		public bool GetBoolean(int i)
		{
			return Convert.ToBoolean(m_Reader.GetValue(i));
		}

		public DateTime GetDateTime(int i)
		{
			return Convert.ToDateTime(m_Reader.GetValue(i), CultureInfo.InvariantCulture);
		}

		public TimeSpan GetTimeSpan(int i)
		{
			object value = m_Reader.GetValue(i);
			return (value is DateTime) ? ((DateTime)value).TimeOfDay : TimeSpan.Parse(Convert.ToString(value, CultureInfo.InvariantCulture));
		}
	}
}
