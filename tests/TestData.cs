using System;
using System.IO;
using Mono.Data.Sqlite;

namespace HL7.Tests
{
	/// <summary>
	/// Temporary folders and seeded SQLite files for the database tests.
	/// </summary>
	public static class TestData
	{
		public static string RepoPath(string Relative)
		{
			DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
				dir = dir.Parent;
			return Path.Combine(dir.FullName, Relative);
		}

		public static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "hl7test" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Makes a SQLite file at FilePath and runs the seed script on it ("" makes it empty).
		/// </summary>
		public static string SqliteFile(string FilePath, string SeedScript)
		{
			using (SqliteConnection c = new SqliteConnection("Data Source=" + FilePath))
			{
				c.Open();
				if (SeedScript != "")
				{
					SqliteCommand cmd = c.CreateCommand();
					cmd.CommandText = File.ReadAllText(RepoPath(SeedScript));
					cmd.ExecuteNonQuery();
				}
			}
			return FilePath;
		}

		public static object Scalar(string FilePath, string Sql)
		{
			using (SqliteConnection c = new SqliteConnection("Data Source=" + FilePath))
			{
				c.Open();
				return new SqliteCommand(Sql, c).ExecuteScalar();
			}
		}
	}
}
