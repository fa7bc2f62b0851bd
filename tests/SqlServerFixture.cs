using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace HL7.Tests
{
	/// <summary>
	/// The tests that use the SQL Server data layer's singletons run one after another.
	/// </summary>
	[CollectionDefinition("SqlServer")]
	public class SqlServerCollection : ICollectionFixture<SqlServerFixture>
	{
	}

	/// <summary>
	/// Runs the SQL Server stand-in on a free port with its own data folder.
	/// </summary>
	public class SqlServerFixture : IDisposable
	{
		private Process m_Server;

		public string Folder = TestData.NewFolder();
		public string DataSource;

		public SqlServerFixture()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + TestData.RepoPath("stubs/SqlServer/bin/Debug/net48/SqlServer.exe") + "\" Port=" + port + " DataFolder=\"" + Folder + "\"");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			m_Server = Process.Start(info);
			m_Server.StandardOutput.ReadLine();
			DataSource = "127.0.0.1," + port;
		}

		/// <summary>
		/// A new practice catalog holding the practice seed.
		/// </summary>
		public string NewPracticeCatalog()
		{
			string catalog = "P" + Guid.NewGuid().ToString("N");
			TestData.SqliteFile(Path.Combine(Folder, catalog + ".db"), "stubs/practice/practice-sqlserver.sql");
			return catalog;
		}

		public void Dispose()
		{
			m_Server.Kill();
			m_Server.WaitForExit();
		}
	}
}
