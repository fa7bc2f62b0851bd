using System;
using System.Collections;
using System.IO;

namespace HL7.Common
{
	/// <summary>
	/// Reads an .ini file; section and key names match without regard to case.
	/// </summary>
	public class HL7IniFile
	{
		private const string ConceptSectionPrefix = "System Name:";
		private string m_Path;

		public HL7IniFile(string Path)
		{
			m_Path = Path;
		}

		/// <summary>
		/// The value of Key in Section, or "" when either is missing.
		/// </summary>
		public string IniReadValue(string Section, string Key)
		{
			string current = null;
			foreach (string raw in File.ReadAllLines(m_Path))
			{
				string line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					current = line.Substring(1, line.Length - 2).Trim();
					continue;
				}
				int eq = line.IndexOf('=');
				if (eq > 0 && current != null && String.Compare(current, Section, true) == 0
					&& String.Compare(line.Substring(0, eq).Trim(), Key, true) == 0)
				{
					return line.Substring(eq + 1).Trim();
				}
			}
			return "";
		}

		/// <summary>
		/// The practice names X of the sections named "[System Name:X]".
		/// </summary>
		public ArrayList GetConceptSectionNames()
		{
			ArrayList names = new ArrayList();
			foreach (string raw in File.ReadAllLines(m_Path))
			{
				string line = raw.Trim();
				if (line.StartsWith("[" + ConceptSectionPrefix, StringComparison.OrdinalIgnoreCase) && line.EndsWith("]"))
				{
					names.Add(line.Substring(ConceptSectionPrefix.Length + 1, line.Length - ConceptSectionPrefix.Length - 2).Trim());
				}
			}
			return names;
		}
	}
}
