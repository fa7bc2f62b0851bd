using System;

namespace HL7.Common
{
	/// <summary>
	/// Date range of a repeating appointment.
	/// </summary>
	public class CRepeatInfo
	{
		public DateTime Start;
		public DateTime End;
	}
}
