using System;

namespace HL7.Common
{
	/// <summary>
	/// Login values for a practice or shared database; each starts as "".
	/// </summary>
	public class CLoginInfo
	{
		public string User = "";
		public string Pass = "";
		public string Server = "";
		public string Catalog = "";
		public string ServerType = "";
	}

	/// <summary>
	/// A Concept practice found in a workstation's concept.ini: Server holds its DSN and Catalog its
	/// section name.
	/// </summary>
	public class CConceptPracticeInfo : CLoginInfo
	{
		public string Workstation = "";
		public string IniPath = "";
		public string CompositeDbName = "";
		public string Version = "";
		public string DictPath = "";
		public string DataPath = "";
	}
}
