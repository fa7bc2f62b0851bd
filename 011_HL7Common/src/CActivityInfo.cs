using System;

namespace HL7.Common
{
	/// <summary>
	/// The Communications Messenger's last activity, kept in the shared HL7Activity table.
	/// </summary>
	public class CActivityInfo
	{
		public DateTime LastUpdateTime = DateTime.MinValue;
		public DateTime LastLogView = DateTime.MinValue;
		public DateTime ServerTime = DateTime.MinValue;
		public string Machine = "";
		public string AppVersion = "";
		public string sAdditional1 = "";
		public int iAdditional1;
	}
}
