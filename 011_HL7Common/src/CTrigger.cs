using System;

namespace HL7.Common
{
	/// <summary>
	/// A row of the HL7Trigger table that the practice system fills.
	/// </summary>
	public class CTrigger
	{
		public string ID = "";
		public string CharID = "";
		public string ErrorMsg = "";
		public int IntID;
		public int CaseID;
		public DateTime CreateDt = DateTime.MinValue;
		public DateTime LastProcessedDt = DateTime.MinValue;
		public eHL7EventType EventType;
		public eHL7MessageType HL7MsgType;
		public eTriggerStatus Status;
		public eTriggerTableType TableType;
	}
}
