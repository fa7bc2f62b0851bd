/*
 * Runs one session against the HL7 data layer. It chooses the database kind from the first
 * argument and connects the practice and shared databases, then creates the tables. It reads
 * patients and appointments, creates a trigger and an outbound message for the first patient,
 * marks both as processed, tries a post-back and then writes and reads back activity. Every step
 * uses the single IHL7Data from DLMain and the first patient's row, and the trigger's ID links the
 * message to the status update. Only the appointments and post-back steps go through Report; a
 * failure anywhere else ends the program with an exception.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using HL7.Common;
using HL7.Common.DataSets;
using HL7.DataLayer.DLMain;

namespace MessengerExample
{
	/// <summary>
	/// Calls the data layers as the Communications Messenger does: the layer is chosen through
	/// DLMain, then patients, appointments, triggers, messages, post-back and activity.
	/// Usage: MessengerExample TYPE PRACTICESERVER PRACTICECATALOG SHAREDSERVER SHAREDCATALOG WINDOWSTART [USER PASSWORD]
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			// With 6 or 7 arguments the run goes ahead without credentials, because Login reads a
			// user and password only when 8 arguments are given.
			if (args.Length < 6)
			{
				Console.Error.WriteLine("usage: MessengerExample SQLSERVER|ADVANTAGE|PERVASIVE PRACTICESERVER PRACTICECATALOG SHAREDSERVER SHAREDCATALOG WINDOWSTART [USER PASSWORD]");
				return 2;
			}
			// Every enum value is tested, so the last one whose string equals args[0] wins. With
			// no match, NoValue is still passed to SetDB.
			eDatabaseType type = eDatabaseType.NoValue;
			foreach (eDatabaseType t in Enum.GetValues(typeof(eDatabaseType)))
				if (Utils.GetDatabaseTypeString(t) == args[0])
					type = t;
			// SetDB has to come before GetDB, which returns the layer used for every later call.
			DLMain.SetDB(type);
			IHL7Data db = DLMain.GetDB();
			CLoginInfo practice = Login(args[1], args[2], args);
			CLoginInfo shared = Login(args[3], args[4], args);
			db.SetPracticeConnectionString(practice);
			db.SetSharedDataConnectionString(shared);
			db.CreateHL7Tables(practice);
			db.CreateSharedHL7Tables(shared);
			DateTime windowStart = DateTime.Parse(args[5]);

			StringCollection patients = new StringCollection();
			db.GetPatientList(patients);
			Console.WriteLine("Patients: " + String.Join(", ", ToArray(patients)));
			Patient p = new Patient();
			// Needs at least one patient: with an empty list, patients[0] throws
			// ArgumentOutOfRangeException.
			db.GetPatient(patients[0], -1, p);
			Patient.PatientTblRow pr = (Patient.PatientTblRow)p.PatientTbl.Rows[0];
			Console.WriteLine("Patient " + pr.PatientID + ": " + pr.First_Name + " " + pr.Last_Name + ", born " + pr.Birth_Date.ToShortDateString() + ", phone " + pr.Home_Phone);
			foreach (Patient.GuarantorTblRow g in p.GuarantorTbl.Rows)
				Console.WriteLine("  Guarantor " + g.GuarantorID + ": " + g.First_Name + " " + g.Last_Name);
			foreach (Patient.InsuranceTblRow i in p.InsuranceTbl.Rows)
				Console.WriteLine("  Insurance " + i.Code + ": " + i.Name);
			foreach (Patient.ProviderTblRow r in p.ProviderTbl.Rows)
				Console.WriteLine("  Provider " + r.ProviderID + ": " + r.First_Name + " " + r.Last_Name);

			// The anonymous method becomes an Action that captures db and windowStart.
			Report("Appointments", delegate { Appointments(db, windowStart); });

			CTrigger trigger = new CTrigger();
			trigger.CharID = pr.PatientID;
			trigger.EventType = eHL7EventType.A04;
			trigger.HL7MsgType = eHL7MessageType.ADT;
			db.CreateTrigger(trigger);
			ArrayList triggers = new ArrayList();
			// The last Ready trigger in the list is taken as the one just created, and its ID
			// drives everything that follows. An empty list gives index -1 and throws.
			db.GetTriggers(eTriggerStatus.Ready, triggers);
			foreach (CTrigger t in triggers)
				Console.WriteLine("Trigger " + t.ID + ": " + t.EventType + " " + (t.CharID != "" ? t.CharID : t.IntID.ToString()) + ", created " + t.CreateDt);
			trigger = (CTrigger)triggers[triggers.Count - 1];

			CMessage message = new CMessage();
			message.TriggerID = trigger.ID;
			message.Connection = "Example";
			// Segments are separated by carriage returns, which the listing below turns into " |
			// ".
			message.MessageData = "MSH|^~\\&|HL7|PRACTICE|||" + DateTime.Now.ToString("yyyyMMddHHmm") + "||ADT^A04|1|P|2.3\rPID|1||" + pr.PatientID + "||" + pr.Last_Name + "^" + pr.First_Name + "\r";
			// The ID that the layer returns is stored so that UpdateMessage changes this same row.
			message.ID = db.CreateMessage(message);
			ArrayList messages = new ArrayList();
			db.GetMessages(eMessageStatus.Ready, eMessageDirection.Outbound, false, messages);
			foreach (CMessage m in messages)
				Console.WriteLine("Message " + m.ID + " for trigger " + m.TriggerID + ": " + m.MessageData.Replace("\r", " | "));
			message.Status = eMessageStatus.ProcessedSucessfully;
			message.xferDate = DateTime.Now;
			message.xferCount = 1;
			db.UpdateMessage(message, true);
			db.SetTriggerStatus(trigger.ID, eTriggerStatus.ProcessedSucessfully);
			// Reloads the trigger so that its Status and LastProcessedDt show the update.
			db.GetTrigger(trigger.ID, ref trigger);
			// The list is cleared so that the count below covers only messages in
			// ProcessedSucessfully.
			messages.Clear();
			db.GetMessages(eMessageStatus.ProcessedSucessfully, eMessageDirection.Outbound, false, messages);
			Console.WriteLine("After the transfer: trigger " + trigger.Status + " at " + trigger.LastProcessedDt + ", " + messages.Count + " message(s) " + eMessageStatus.ProcessedSucessfully);

			Report("Post-back", delegate
			{
				CHL7PostData post = new CHL7PostData();
				post.szChartNumber = pr.PatientID;
				post.szLastName = pr.Last_Name;
				post.szFirstName = pr.First_Name;
				post.szHL7ID = "EXAMPLE1";
				post.szTranCode = "99213";
				post.DateFrom = DateTime.Today;
				post.Units = 1;
				Console.WriteLine("Post-back of 99213 for " + pr.PatientID + ": " + db.PostTransaction(post));
			});

			// Writes activity and reads it into a fresh object, so the printed values come from
			// the layer.
			CActivityInfo activity = new CActivityInfo();
			activity.LastUpdateTime = DateTime.Now;
			activity.LastLogView = DateTime.Now;
			activity.Machine = Environment.MachineName;
			activity.AppVersion = "example";
			db.SetActivity(activity);
			CActivityInfo read = new CActivityInfo();
			db.GetActivity(read);
			Console.WriteLine("Activity: " + read.Machine + " " + read.AppVersion + " at " + read.LastUpdateTime);
			return 0;
		}

		/// <summary>
		/// Single appointments are listed over 14 days from WindowStart. Repeating ones are
		/// expanded against the window WindowStart to WindowStart plus 14 days and printed only
		/// when GetRepeatingAppointment returns true.
		/// </summary>
		private static void Appointments(IHL7Data db, DateTime WindowStart)
		{
			ArrayList single = new ArrayList();
			db.GetSingleAppointmentList(WindowStart, 14, single);
			foreach (int id in single)
			{
				Appointment a = new Appointment();
				db.GetSingleAppointment(id, a);
				Print(a);
			}
			ArrayList repeating = new ArrayList();
			db.GetRepeatingAppointmentList(WindowStart, repeating);
			CRepeatInfo window = new CRepeatInfo();
			window.Start = WindowStart;
			window.End = WindowStart.AddDays(14);
			foreach (int id in repeating)
			{
				Appointment a = new Appointment();
				if (db.GetRepeatingAppointment(id, window, a))
					Print(a);
			}
		}

		/// <summary>
		/// Prints one line for each appointment row, then one for each instance start date.
		/// </summary>
		private static void Print(Appointment a)
		{
			foreach (Appointment.AppointmentTblRow r in a.AppointmentTbl.Rows)
				Console.WriteLine("Appointment " + r.AppointmentID + " (" + r.Type + "): " + r.Chart_Number + " at " + r.Time + ", " + r.Duration + " " + r.Duration_Units + ", " + r.Reason + ", with " + r.Resource_Last_Name);
			foreach (Appointment.InstanceTblRow i in a.InstanceTbl.Rows)
				Console.WriteLine("  on " + i.Start_Date);
		}

		/// <summary>
		/// Runs a job and prints the error the layer gives instead of stopping.
		/// </summary>
		private static void Report(string Job, Action Run)
		{
			// Any exception is caught and printed as job name, type and message, so the next step
			// still runs.
			try
			{
				Run();
			}
			catch (Exception e)
			{
				Console.WriteLine(Job + ": " + e.GetType().Name + ": " + e.Message);
			}
		}

		/// <summary>
		/// The same credentials go to both logins, and they are set only when both args[6] and
		/// args[7] exist.
		/// </summary>
		private static CLoginInfo Login(string Server, string Catalog, string[] args)
		{
			CLoginInfo info = new CLoginInfo();
			info.Server = Server;
			info.Catalog = Catalog;
			if (args.Length > 7)
			{
				info.User = args[6];
				info.Pass = args[7];
			}
			return info;
		}

		/// <summary>
		/// Copies the collection into an array because String.Join needs a string array.
		/// </summary>
		private static string[] ToArray(StringCollection Values)
		{
			string[] a = new string[Values.Count];
			Values.CopyTo(a, 0);
			return a;
		}
	}
}
