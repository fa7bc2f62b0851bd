using System;
using System.IO;

namespace HL7.Common
{
	/// <summary>
	/// Error and message logs, kept as text files in LogPath. A failure to write a log is ignored,
	/// so logging never hides the error being logged.
	/// </summary>
	public class HL7Logging
	{
		public static string StartupPath = "";
		public static string LogPath = "";

		public static void WriteErrorLogFile(string Text)
		{
			WriteErrorLogFile(Text, false);
		}

		/// <summary>
		/// IsWarning marks a non-critical entry.
		/// </summary>
		public static void WriteErrorLogFile(string Text, bool IsWarning)
		{
			AppendLine("HL7Error.log", (IsWarning ? "WARNING " : "ERROR ") + Text);
		}

		public static void WriteMessageLogFile(string Text)
		{
			AppendLine("HL7Message.log", Text);
		}

		/// <summary>
		/// Writes Text as the whole content of the file at FilePath.
		/// </summary>
		public static void WriteMessageFile(string FilePath, string Text)
		{
			try
			{
				File.WriteAllText(FilePath, Text);
			}
			catch (Exception)
			{
			}
		}

		private static void AppendLine(string FileName, string Text)
		{
			try
			{
				if (LogPath != "")
					Directory.CreateDirectory(LogPath);
				File.AppendAllText(Path.Combine(LogPath, FileName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + Text + Environment.NewLine);
			}
			catch (Exception)
			{
			}
		}
	}
}
