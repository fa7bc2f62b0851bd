using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace HL7.Common
{
	/// <summary>
	/// Helpers shared by the administration program and the data layers.
	/// </summary>
	public class Utils
	{
		#region Configuration

		/// <summary>
		/// The appSettings value of Key; throws when the key is missing.
		/// </summary>
		public static string GetConfigString(string Key)
		{
			string value = ConfigurationManager.AppSettings[Key];
			if (value == null)
				throw new HL7Exception("Configuration setting missing: " + Key);
			return value;
		}

		/// <summary>
		/// The appSettings value of Key, or "" when the key is missing.
		/// </summary>
		public static string GetOptionalConfigString(string Key)
		{
			string value = ConfigurationManager.AppSettings[Key];
			return (value == null) ? "" : value;
		}

		/// <summary>
		/// Sets Key to Value in the appSettings of another program's config file, adding the key
		/// when it is missing.
		/// </summary>
		public static void UpdateConfigFileString(string Key, string Value, string ConfigPath)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(ConfigPath);
			XmlElement settings = (XmlElement)doc.DocumentElement.SelectSingleNode("appSettings");
			if (settings == null)
				settings = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("appSettings"));
			XmlElement entry = null;
			foreach (XmlElement add in settings.GetElementsByTagName("add"))
			{
				if (add.GetAttribute("key") == Key)
					entry = add;
			}
			if (entry == null)
			{
				entry = (XmlElement)settings.AppendChild(doc.CreateElement("add"));
				entry.SetAttribute("key", Key);
			}
			entry.SetAttribute("value", Value);
			doc.Save(ConfigPath);
		}

		/// <summary>
		/// The DatabaseType setting's text for a database type.
		/// </summary>
		public static string GetDatabaseTypeString(eDatabaseType Type)
		{
			switch (Type)
			{
				case eDatabaseType.SQLServer: return "SQLSERVER";
				case eDatabaseType.Advantage: return "ADVANTAGE";
				case eDatabaseType.Pervasive: return "PERVASIVE";
				default: return "";
			}
		}

		public static string GetEmbeddedResourceString(string Name, Assembly Asm)
		{
			Stream stream = Asm.GetManifestResourceStream(Name);
			if (stream == null)
				throw new HL7Exception("Embedded resource not found: " + Name);
			using (StreamReader reader = new StreamReader(stream))
			{
				return reader.ReadToEnd();
			}
		}

		#endregion //Configuration

		#region SQL text

		/// <summary>
		/// Turns column enum names into "[Name One], [Name Two] " (trailing space): "_" stands for
		/// a space and "__0_" for " #".
		/// </summary>
		public static string BuildColumnList(string[] Names)
		{
			string[] columns = new string[Names.Length];
			for (int i = 0; i < Names.Length; i++)
				columns[i] = "[" + Names[i].Replace("__0_", " #").Replace("_", " ") + "]";
			return String.Join(", ", columns) + " ";
		}

		/// <summary>
		/// Pervasive column names are the enum names as they stand: "A, B ".
		/// </summary>
		public static string BuildPvColumnList(string[] Names)
		{
			return String.Join(", ", Names) + " ";
		}

		/// <summary>
		/// Stores a list as "a, b, "; readers trim the trailing separator and split on commas.
		/// </summary>
		public static string BuildValueList(StringCollection Values)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string value in Values)
				sb.Append(value + ", ");
			return sb.ToString();
		}

		public static string[] TrimWhiteOnStringArray(string[] Values)
		{
			string[] trimmed = new string[Values.Length];
			for (int i = 0; i < Values.Length; i++)
				trimmed[i] = Values[i].Trim();
			return trimmed;
		}

		/// <summary>
		/// Date literal for SQL Server (month first).
		/// </summary>
		public static string SqlDTString(DateTime Value)
		{
			return Value.ToString("M/d/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Timestamp literal for Advantage.
		/// </summary>
		public static string AdvDTString(DateTime Value)
		{
			return Value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Doubles single quotes for a quoted SQL literal.
		/// </summary>
		public static string Escape(string Value)
		{
			return Value.Replace("'", "''");
		}

		public static bool IsAlphaNumberic(string Value)
		{
			foreach (char c in Value)
			{
				if (!Char.IsLetterOrDigit(c))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Throws unless ID holds only letters and digits, so it is safe in a query.
		/// </summary>
		public static void VerifyIdentifier(string Where, string ID)
		{
			if (ID == null || !IsAlphaNumberic(ID))
				throw new HL7DBException(Where + ": invalid identifier: " + ID);
		}

		#endregion //SQL text

		#region Strings

		/// <summary>
		/// The first Length characters of Value.
		/// </summary>
		public static string LeftTrimString(string Value, int Length)
		{
			return (Value.Length > Length) ? Value.Substring(0, Length) : Value;
		}

		/// <summary>
		/// A new GUID as 32 hex digits.
		/// </summary>
		public static string CreateGUID()
		{
			return Guid.NewGuid().ToString("N").ToUpper();
		}

		/// <summary>
		/// The first Length hex digits of the MD5 hash of Text.
		/// </summary>
		public static string MD5EncryptMsg(string Text, int Length)
		{
			byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Text));
			string hex = BitConverter.ToString(hash).Replace("-", "");
			return LeftTrimString(hex, Length);
		}

		/// <summary>
		/// A ten-digit number as "(999)999-9999" and a seven-digit one as "999-9999"; other
		/// values are returned as they are.
		/// </summary>
		public static string HL7PhoneNumber(string Phone)
		{
			StringBuilder digits = new StringBuilder();
			foreach (char c in Phone)
			{
				if (Char.IsDigit(c))
					digits.Append(c);
			}
			string d = digits.ToString();
			if (d.Length == 10)
				return "(" + d.Substring(0, 3) + ")" + d.Substring(3, 3) + "-" + d.Substring(6);
			if (d.Length == 7)
				return d.Substring(0, 3) + "-" + d.Substring(3);
			return Phone;
		}

		#endregion //Strings
	}
}
