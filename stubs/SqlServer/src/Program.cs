// Stands in for SQL Server: listens on 127.0.0.1 and serves each TDS client over SQLite files.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
	/// <summary>
	/// Settings come from appSettings Port and DataFolder; "Port=N" or "DataFolder=path" on the
	/// command line override them.
	/// </summary>
	internal class CProgram
	{
		private static int Main(string[] args)
		{
			string port = ConfigurationManager.AppSettings["Port"];
			string folder = ConfigurationManager.AppSettings["DataFolder"];
			foreach (string arg in args)
			{
				if (arg.StartsWith("Port=", StringComparison.OrdinalIgnoreCase))
					port = arg.Substring(5);
				else if (arg.StartsWith("DataFolder=", StringComparison.OrdinalIgnoreCase))
					folder = arg.Substring(11);
				else
				{
					Console.Error.WriteLine("usage: SqlServer.exe [Port=N] [DataFolder=path]");
					return 2;
				}
			}
			folder = Path.GetFullPath(folder);
			Directory.CreateDirectory(folder);

			TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(port));
			listener.Start();
			Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port + ", data in " + folder);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Thread t = new Thread(delegate()
				{
					try
					{
						new CTdsSession(client.GetStream(), new CSqlEngine(folder)).Run();
					}
					catch (Exception ex)
					{
						Console.Error.WriteLine("session ended: " + ex.Message);
					}
					finally
					{
						client.Close();
					}
				});
				t.IsBackground = true;
				t.Start();
			}
		}
	}
}
