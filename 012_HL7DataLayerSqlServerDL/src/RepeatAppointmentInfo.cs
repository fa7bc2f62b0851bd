using System;

// This file is used to collect together internal data classes and structures used by the DBSql library

namespace HL7.DataLayer.SqlServerDL
{
	/// <summary>
	/// Describes a repeating appointment: its date range, time of day, repeat basis and interval.
	/// </summary>
	internal class RepeatAppointmentInfo
	{
		//Unique ID for the RepeatTable entry
		public int Unique_ID; 
		public DateTime StartingDate; 
		public DateTime EndingDate; 
		public DateTime AppointmentTime; 
		public int RepeatBasis; 
		public int Interval;
	}
}
