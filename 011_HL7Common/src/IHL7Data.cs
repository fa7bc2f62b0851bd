using System;
using System.Collections;
using System.Collections.Specialized;
using HL7.Common.DataSets;

namespace HL7.Common
{
	#region Enums

	public enum eUserFieldType
	{
		StringType,
		IntegerType,
		DateType
	}

	/// <summary>
	/// Values are persisted and compared as integers, so new members go just before AllFailures and
	/// existing ones keep their order.
	/// </summary>
	public enum eMessageStatus 
	{
		Ready = 0,
		ProcessedSucessfully,
		FailedToValidate,
		InsertTablesLocked,
		InsertDataError,
		ConnectionDoesNotExist,
		UnableToConnect,
		FileCreationError,
		FTPTransmissionError,
		NAKReceived,
		TCPTransmissionError,
		TimeoutError,
		UnknownError,
		/// <summary>
		/// Query-only value used as a filter to fetch every failure code; it is never a real status
		/// of a stored message.
		/// </summary>
		AllFailures			//Status to retrieve all error status codes without Ready or Processed status
	}

	public enum eDatabaseType
	{
		NoValue,
		Advantage,
		SQLServer,
		Pervasive
	}

	public enum eHL7EventType 
	{
		A04,
		A08,
		S12,
		S13,
		S14,
		S15,
		S17,
		P03,
		/// <summary>
		/// Pinned at 100 so adding new event types after P03 never collides with the unknown
		/// marker.
		/// </summary>
		UNKNOWN = 100
	}

	/// <summary>
	/// Trigger rows are read back by status, so reordering these members would change the meaning
	/// of stored values.
	/// </summary>
	public enum eTriggerStatus
	{
		Ready = 0,
		ProcessedSucessfully,
		Reprocess,
		Ignored,
		FailedToConvert,
		Unknown,
		/// <summary>
		/// Query-only value that fetches triggers of every status; it is never stored.
		/// </summary>
		All
	}

	public enum eHL7MessageType 
	{
		/// <summary>
		/// Explicit zero keeps SIU as the default value of an unset message type.
		/// </summary>
		SIU=0,
		ADT,
		DFT,
		ACK
	}

	public enum eFileNameQualifier
	{
		None = 0,
		DateTime,
		Sequence,
		Random
	}

	public enum eMessageDirection
	{
		Outbound,
		Inbound
	}

	public enum eTransportType
	{
		TCP,
		SFTP,
		HTTPS,
		FILE
	}

	/// <summary>
	/// Backed by int because the value is stored alongside each trigger row.
	/// </summary>
	public enum eTriggerTableType : int
	{
		Patient,
		Appointment,
		RepeatingAppointment
	}

	public enum eTargetSystem
	{
		/// <summary>
		/// Stored per connection as an integer, so append new targets at the end rather than
		/// inserting.
		/// </summary>
		InstantDx=0,
		MediNotes,
		SpringCharts,
		MDAware,
		PracticePartner,
		Medtuity,
		Generic,
		IdxDvc,
		CorePractice,
		SoftDental,
		Dentrix,
		Eaglesoft,
		FileDataTransfer
	}

	public enum eConnectionStatus
	{
		Enabled,
		Disabled,
		Unregistered
	}

	public enum eSendInterval
	{
		EveryXHours,
		EveryXMinutes,
		OncePerDay
	}

	public enum eMaritalStatus
	{
		Unknown,
		Single,
		Married, 
		Divorced,
		Widowed,
		Seperated
	}

	public enum eCodeType
	{
		Provider,
		Transaction,
		Diagnosis
	}


	//Days when HL7 messages will be send
	public enum eHL7SendDays
	{
		/// <summary>
		/// Order matches System.DayOfWeek, where Sunday is zero, so a cast between the two holds
		/// only while this order stays.
		/// </summary>
		SUN,
		MON,
		TUE,
		WED,
		THU,
		FRI,
		SAT
	}
	#endregion //Enums

	/// <summary>
	/// HL7 data interface defininig methods implmeneted in concrete data classes for HL7 data and shared user data
	/// </summary>
	public interface IHL7Data : IPatientDemographics, IScheduling, IHL7Tables, IHL7Reporting, IHL7PostBack
	{
		#region Methods
		
		bool TestPracticeConnection(CLoginInfo li);
		void SetPracticeConnectionString(CLoginInfo Info);
		
		bool TestSharedConnection(CLoginInfo Info); 
		void SetSharedDataConnectionString(CLoginInfo Info);

		void StartSynchronization();


		#endregion //Methods

		
	}


	public interface IHL7PostBack
	{
		bool PostTransaction(CHL7PostData PostData);
	}
	public interface IHL7Reporting
	{
		/// <summary>
		/// Sd and Ed bound the reporting window; Direction takes the integer value of
		/// eMessageDirection.
		/// </summary>
		int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, bool SuccessfulFlag);
		int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, bool SuccessfulFlag);
	}

	public interface IHL7Tables
	{
		void CreateHL7Tables(CLoginInfo Info);
		void CreateSharedHL7Tables(CLoginInfo Info);


		void GetActivity(CActivityInfo Info);
		void SetActivity(CActivityInfo Info);

		//Connections methods

		void GetConnections(string DatabaseName, string Server, ArrayList Connections);

		/// <summary>
		/// Returns true on a conflict and fills OtherServer with the server already using the port.
		/// </summary>
		bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer);

		void GetConnection(int ID, ref CConnectionInfo ci);

		void CreateConnection(CConnectionInfo ci);

		void UpdateConnection(CConnectionInfo ci);

		void DeleteConnection(int id);

		bool CheckConnectionUpdated(int ID, DateTime Time);

		bool PracticeIDExists(string ID);

		//Trigger methods
		void GetTriggers(eTriggerStatus Status, ArrayList Triggers);
		void UpdateTrigger(CTrigger Trigger);
		void SetTriggerStatus(string triggerID, eTriggerStatus status);
		void CreateTrigger(CTrigger Trigger);
		void GetTrigger(string TriggerID, ref CTrigger trig);
		void GetS12Trigger(int IntID, ref CTrigger trig);
		void SetS12RepeatTriggerToProcessed(int AptID);

		//Message methods
		void GetMessages(eMessageStatus Status, eMessageDirection Direction, bool Ignore, ArrayList Messages);
		void GetFailedMessagesForConnection(string ConnectionName, eMessageDirection d, ArrayList Messages);
		bool HasFailedMessages(string ConnectionName);

		/// <summary>
		/// The returned id is what later calls such as UpdateMessage use to find the row.
		/// </summary>
		int CreateMessage(CMessage Message); //Returns the internal id of the message
		int CreateBigAssMessage(ArrayList messages); 
		/// <summary>
		/// When UpdateStatusOnly is true the message body is left as is; the status, transfer and
		/// error columns are written either way.
		/// </summary>
		void UpdateMessage(CMessage Message, bool UpdateStatusOnly);
	}

	public interface IPatientDemographics
	{
		void GetPatient(string PatientID, int CaseID, Patient Patientds);
		/// <summary>
		/// Turn caching off again after a batch so later reads are not served stale patient data.
		/// </summary>
		void CachePatientData(bool bOn); //Turn on and off caching...
		void GetPatientList(StringCollection PatientList);
	}

	public interface IScheduling
	{
		bool GetRepeatingAppointment(int AppointmentID, CRepeatInfo ri, Appointment Appointmentds);
		bool GetSingleAppointment(int AppointmentID, Appointment Appointmentds);
		void GetS12MessageData(int AptID, string ConnectionName, ArrayList Messages);

		void GetSingleAppointmentList(DateTime StartTime, int WindowWidthDays, ArrayList AppointmentIDs);
		void GetRepeatingAppointmentList(DateTime luDate, ArrayList RptAppointmentIDs);
		bool HasRptAppointmentExpired(int ApptID);
		void GetRepeatingAppointmentInstances(int RptApptID, DateTime StartDate, DateTime EndDate, StringCollection InstanceDates);
	}	
}
