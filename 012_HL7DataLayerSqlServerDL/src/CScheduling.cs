/*
 * Reads appointment data from a practice SQL Server database and loads it into the typed
 * Appointment dataset used for HL7 messages. One shared instance holds one SqlConnection, set by
 * SetConnection, and each query opens and closes it around its own reader, so lookups run one
 * after another rather than nested. GetSingleAppointmentList and GetRepeatingAppointmentList
 * gather candidate IDs. GetSingleAppointment and GetRepeatingAppointment then fill one appointment
 * row with provider, resource and practice details, plus one instance row per occurrence date.
 * Every public query method rethrows failures as HL7DBException tagged with its own name.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using HL7.Common;
using HL7.Common.DataSets;

namespace HL7.DataLayer.SqlServerDL
{
	public class CScheduling
	{
		/// <summary>
		/// The only connection every query uses; it stays null until SetConnection is called, so
		/// that call must come before any query.
		/// </summary>
		private SqlConnection sqlPracticeConnection;
		static private CScheduling Instance;
        
		private CScheduling()
		{
		}
		
		/// <summary>
		/// Creates the instance on the first call and returns that same object on every later call,
		/// so the connection set on it is shared by all callers.
		/// </summary>
		static public CScheduling GetSch()
		{
			if (Instance == null)
			{
				Instance = new CScheduling();
			}
			return Instance;
		}
		
		/// <summary>
		/// Replaces the shared connection outright; the previous SqlConnection object is simply
		/// dropped.
		/// </summary>
		public void SetConnection(string Con)
		{
			sqlPracticeConnection = new SqlConnection(Con);
		}
		
		
		/// <summary>
		/// Returns false when no Appointment row has this ID, leaving the dataset's tables
		/// unfilled. Otherwise it adds one appointment row and one instance row and returns true.
		/// The reader and connection are closed before the provider, resource and practice lookups
		/// run, because each of those opens the same connection again.
		/// </summary>
		public bool GetSingleAppointment( int AppointmentID, Appointment Appointmentds )
		{
			SqlDataReader reader = null;
			string ResID = "";
			int ResourceKey = 0;
			DateTime AppointmentDate = DateTime.MinValue;
			
			// Constraints stay off while rows are built piece by piece and are switched back on
			// only after both tables are filled.
			Appointmentds.EnforceConstraints = false;

			StringBuilder cmd = new StringBuilder("SELECT ");
			// The enum's names build the select list and its values serve as reader ordinals
			// below, so the two must stay in the same order.
			cmd.Append(Utils.BuildColumnList(System.Enum.GetNames(typeof(AppointmentColumns))));
			cmd.Append("FROM [Appointment] ");
			cmd.Append("where [Unique ID] = " + AppointmentID );

			string sqlCmd = cmd.ToString();
			SqlCommand sqlCommand = new SqlCommand(sqlCmd, this.sqlPracticeConnection);
			
			try
			{
				sqlCommand.Connection.Open();
				reader = sqlCommand.ExecuteReader();
			
				if (reader.Read())
				{
					Appointment.AppointmentTblRow arow = Appointmentds.AppointmentTbl.NewAppointmentTblRow();
				
					arow.AppointmentID = AppointmentID;
					arow.Type = "SINGLE";
				
					// GetString throws on a database null.
					arow.Chart_Number = reader.GetString((int)AppointmentColumns.Chart);
                    arow.Comment = reader.GetString((int)AppointmentColumns.Appointment_Note);
                    arow.Duration = reader.GetInt32((int)AppointmentColumns.Length);
                    
                    arow.Duration_Units = "min";
                    arow.Reason = reader.GetString((int)AppointmentColumns.Reason);
                    // A single appointment's end date is stamped with the current time rather than
                    // read from the row.
                    arow.End_Date = DateTime.Now;
                    arow.Filler_Contact_Person = reader.GetString((int)AppointmentColumns.Create_User);
                    DateTime ApptDate = reader.GetDateTime((int)AppointmentColumns.Appt_Time);
                    // Builds a four-digit hhmm string with leading zeros, e.g. 9:05 gives "0905".
                    string HourString = ApptDate.Hour.ToString("D2");
                    string MinString = ApptDate.Minute.ToString("D2");
                    arow.Time = HourString + MinString;
					
					// The date comes from a separate column from the time.
					AppointmentDate = reader.GetDateTime((int)AppointmentColumns.Appt_Date);
					
					ResID = reader.GetString((int)AppointmentColumns.Provider);
					ResourceKey = reader.GetInt32((int)AppointmentColumns.Resource);

					Appointmentds.AppointmentTbl.AddAppointmentTblRow(arow);
				}
				else
				{
					return false;
				}
			}
			catch(Exception Ex)
			{
				throw new HL7DBException("GetSingleAppointment", Ex);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				sqlCommand.Connection.Close();
			}
			
			try
			{
				// Rows[0] is the row just added only when AppointmentTbl was empty on entry.
				Appointment.AppointmentTblRow arow = 
					(Appointment.AppointmentTblRow)Appointmentds.AppointmentTbl.Rows[0];

				// ResID was read with GetString, so it cannot be null here; an empty provider gets
				// blank resource fields instead of a provider lookup.
				if (ResID != "")
				{
					GetProviderRow(ResID, arow);
				} 
				else
				{
					arow.Resource_Code = "";
					arow.Resource_Credentials = "";
					arow.Resource_First_Name = "";
					arow.Resource_Last_Name = "";
					arow.Resource_Middle_Initial = "";
				}

				string Name = "";
				GetResourceName(ResourceKey, ref Name);
				arow.Filler_Contact_Location = Name;

				string Address = "";
				string Phone = "";
				
				GetPracticeInfo(ref Phone, ref Address);
				
				arow.Filler_Contact_Address = Address;
				arow.Filler_Contact_Phone = Phone;
				arow.Filler_Contact_Location = "Office";
				
				Appointment.InstanceTblRow irow = Appointmentds.InstanceTbl.NewInstanceTblRow();
				irow.AppointmentID = AppointmentID;
				// The single instance row carries only the day part, formatted with the current
				// culture's short date pattern.
				irow.Start_Date = AppointmentDate.ToShortDateString();
				
				Appointmentds.InstanceTbl.AddInstanceTblRow(irow);
				
				Appointmentds.EnforceConstraints = true;
			}
			catch(Exception Ex)
			{
				throw new HL7DBException("GetSingleAppointment", Ex);
			}
			
			return true;
		}
		
		/// <summary>
		/// Collects the occurrence dates in Info's window before reading the repeat row itself. It
		/// returns false if the repeat row is missing in either lookup. An empty window still
		/// returns true, with an appointment row but no instance rows.
		/// </summary>
		public bool GetRepeatingAppointment( int AppointmentID, CRepeatInfo Info, Appointment Appointmentds )
		{
			SqlDataReader reader = null;
			string ResID = "";
			int ResourceKey = 0;
			
			Appointmentds.EnforceConstraints = false;
			
			DateTime StartDate = Info.Start;
			DateTime EndDate = Info.End;
			
			StringCollection Instances = new StringCollection();
			

			// This runs first and fully closes the shared connection before the query below opens
			// it again.
			if (!GetRepeatingAppointmentInstances(AppointmentID, StartDate, EndDate, Instances))
			{
				return false;
			}
			
			StringBuilder cmd = new StringBuilder("SELECT ");
			cmd.Append(Utils.BuildColumnList(System.Enum.GetNames(typeof(RepeatAppointmentColumns))));
			cmd.Append("FROM [Repeat Appointment] ");
			cmd.Append("where [Unique ID] = " + AppointmentID );

			string sqlCmd = cmd.ToString();
			SqlCommand sqlCommand = new SqlCommand(sqlCmd, this.sqlPracticeConnection);
			
			try
			{
				sqlCommand.Connection.Open();
				reader = sqlCommand.ExecuteReader();
			
				if (reader.Read())
				{
					Appointment.AppointmentTblRow arow = Appointmentds.AppointmentTbl.NewAppointmentTblRow();
				
					arow.AppointmentID = AppointmentID;
					arow.Type = "REPEATING";
				
					arow.Chart_Number = reader.GetString((int)RepeatAppointmentColumns.Chart_Number);
                    arow.Comment = reader.GetString((int)RepeatAppointmentColumns.Note);
                    arow.Duration = reader.GetInt32((int)RepeatAppointmentColumns.Length);
                    
                    arow.Duration_Units = "min";
                    arow.Reason = reader.GetString((int)RepeatAppointmentColumns.Reason);
                    arow.Filler_Contact_Person = reader.GetString((int)RepeatAppointmentColumns.Create_User);
                    // A null ending date is replaced with a fixed far-future date, so End_Date is
                    // always set.
                    if (!reader.IsDBNull((int)RepeatAppointmentColumns.Ending_Date)) 
                        arow.End_Date = reader.GetDateTime((int)RepeatAppointmentColumns.Ending_Date);
                    else
                        arow.End_Date = new DateTime(2099,01,01);
                    DateTime ApptDate = reader.GetDateTime((int)RepeatAppointmentColumns.Appointment_Time);
                    string HourString = ApptDate.Hour.ToString("D2");
                    string MinString = ApptDate.Minute.ToString("D2");
                    arow.Time = HourString + MinString;
					
					ResID = reader.GetString((int)RepeatAppointmentColumns.Provider);
					ResourceKey = reader.GetInt32((int)RepeatAppointmentColumns.Resource);

					Appointmentds.AppointmentTbl.AddAppointmentTblRow(arow);
				}
				else
				{
					return false;
				}
			}
			catch(Exception Ex)
			{
				throw new HL7DBException("GetRepeatingAppointment", Ex);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				sqlCommand.Connection.Close();
			}
			
			try
			{
				Appointment.InstanceTblRow irow;
				Appointment.AppointmentTblRow arow = 
					(Appointment.AppointmentTblRow)Appointmentds.AppointmentTbl.Rows[0];
				
				// No empty check here: GetProviderRow itself blanks the resource fields when ResID
				// is empty.
				GetProviderRow(ResID, arow);
				
				string Name = "";
				GetResourceName(ResourceKey, ref Name);
				arow.Filler_Contact_Location = Name;

				string Address = "";
				string Phone = "";
				
				GetPracticeInfo(ref Phone, ref Address);
				
				arow.Filler_Contact_Address = Address;
				arow.Filler_Contact_Phone = Phone;
				arow.Filler_Contact_Location = "Office";
				
				// Each occurrence date becomes its own instance row under the same AppointmentID,
				// in the order the instance query returned them.
				foreach( string inst in Instances )
				{
					irow = Appointmentds.InstanceTbl.NewInstanceTblRow();
					irow.AppointmentID = AppointmentID;
					irow.Start_Date = inst;
				
					Appointmentds.InstanceTbl.AddInstanceTblRow(irow);
				}

				Appointmentds.EnforceConstraints = true;
			}
			catch(Exception Ex)
			{
				throw new HL7DBException("GetRepeatingAppointment", Ex);
			}
			
			return true;
		}
		
		/// <summary>
		/// Reads the first Practice row's phone and first address line into the caller's variables.
		/// </summary>
		private void GetPracticeInfo(ref string Phone, ref string Address)
		{
			SqlDataReader reader = null;

			StringBuilder cmd = new StringBuilder("SELECT Phone, [Address 1] from Practice");
			string sqlCmd = cmd.ToString();
			
			SqlCommand sqlCommand = new SqlCommand(sqlCmd, this.sqlPracticeConnection);
			
			try
			{
				sqlCommand.Connection.Open();
				reader = sqlCommand.ExecuteReader();
				
				if (reader.Read())
				{
					Phone = reader.GetString(0);
					Address = reader.GetString(1);
				}
				else
				{
					throw new HL7DBException("Practice Info not found.");
				}
			}
			catch( Exception ex )
			{
				if (ex.Message == "") {}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				sqlCommand.Connection.Close();
			}
		}
		
		/// <summary>
		/// Either blanks all five resource fields or fills them from the provider lookup, so the
		/// row always ends with every resource field assigned.
		/// </summary>
		private void GetProviderRow(string Provider, Appointment.AppointmentTblRow arow)
		{
			if (Provider == "")
			{
				arow.Resource_Code = "";
				arow.Resource_Credentials = "";
				arow.Resource_First_Name = "";
				arow.Resource_Last_Name = "";
				arow.Resource_Middle_Initial = "";
				
				return;
			}
			
			ProviderInfo pi = new ProviderInfo();
			GetProviderInfo(Provider, pi);
			
			arow.Resource_Code = pi.ResourceCode;
			arow.Resource_Credentials = pi.ResourceCredentials;
			arow.Resource_First_Name = pi.ResourceFirstName;
			arow.Resource_Last_Name = pi.ResourceLastName;
			arow.Resource_Middle_Initial = pi.ResourceMiddleInitial;
		}
		
		/// <summary>
		/// Looks up the resource's name by key. A missing key raises HL7DBException, which the
		/// catch wraps once more under "GetResourceName".
		/// </summary>
		private void GetResourceName(int ResourceID, ref string Name)
		{
			SqlDataReader reader = null;

			StringBuilder cmd = new StringBuilder("SELECT Name from Resource ");
			cmd.Append("where [Resource Key] = " + ResourceID );

			string sqlCmd = cmd.ToString();
			
			SqlCommand sqlCommand = new SqlCommand(sqlCmd, this.sqlPracticeConnection);
			
			try
			{
				sqlCommand.Connection.Open();
				reader = sqlCommand.ExecuteReader();
				
				if (reader.Read())
				{
					Name = reader.GetString(0);
				}
				else
				{
					throw new HL7DBException("Resource not found.  ResourceID: " + ResourceID);
				}
			}
			catch( Exception Ex )
			{
				throw new HL7DBException("GetResourceName", Ex);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				sqlCommand.Connection.Close();
			}
		}
		
		/// <summary>
		/// Delegates to the demographics singleton, which fills pi in place; this class runs no
		/// query of its own for providers.
		/// </summary>
		private void GetProviderInfo (string ProviderID,ProviderInfo pi)
		{
            CPatientDemographics pd = CPatientDemographics.GetPDem();
			pd.GetProviderInfo(ProviderID, pi, true);	
			
		}
		
		/// <summary>
		/// Clears AppointmentIDs, then adds each appointment in the window from StartDate to
		/// StartDate plus WindowWidthDays. The window is open at its start and closed at its end.
		/// For example, with a start at 09:30 on the first day, an appointment at 09:30 that day is
		/// left out and one at 09:31 is kept. On the last day, one at 09:30 is kept and one at
		/// 09:31 is left out.
		/// </summary>
		public void GetSingleAppointmentList(DateTime StartDate, int WindowWidthDays, ArrayList AppointmentIDs)
		{
			SqlDataReader reader = null;
			
			DateTime EndDate = StartDate.AddDays(WindowWidthDays);

			string StartDateString = StartDate.ToShortDateString();
			TimeSpan StartTime = StartDate.TimeOfDay;
			
			string EndDateString = EndDate.ToShortDateString();
			TimeSpan EndTime = EndDate.TimeOfDay;
			
			AppointmentIDs.Clear();

			StringBuilder cmd = new StringBuilder("SELECT ");
			cmd.Append(Utils.BuildColumnList(System.Enum.GetNames(typeof(AppointmentColumns))));
			// Only the day parts bound the query, sent as culture-formatted short date strings;
			// the times of day are filtered in code below.
			cmd.Append(" from Appointment where [Appt Date] between" +
			           " '" + StartDateString + "' and '" + EndDateString + "'");
			cmd.Append(" and not Status=7");
			
			string sqlCmd = cmd.ToString();
			SqlCommand sqlCommand = new SqlCommand(sqlCmd, this.sqlPracticeConnection);
			
			try
			{
				sqlCommand.Connection.Open();
				reader = sqlCommand.ExecuteReader();
				
				while (reader.Read())
				{
					int ApptID = reader.GetInt32((int)AppointmentColumns.Unique_ID);
					DateTime Date = reader.GetDateTime((int)AppointmentColumns.Appt_Date);
					
					// Rows with no appointment time are skipped entirely, even when their date
					// lies inside the window.
					if (!reader.IsDBNull((int)AppointmentColumns.Appt_Time))
					{
						DateTime Time = reader.GetDateTime((int)AppointmentColumns.Appt_Time);

						if (Date.Date == StartDate.Date && Time.TimeOfDay <= StartTime)
						{
							continue;
						}
						if (Date.Date == EndDate.Date && Time.TimeOfDay > EndTime)
						{
							continue;
						}

						AppointmentIDs.Add(ApptID);
					}
				}
			}
			catch(Exception Ex)
			{
				throw new HL7DBException("GetSingleAppointmentList",Ex);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				sqlCommand.Connection.Close();
			}
		}
		
		/// <summary>
		/// Adds the ID of each repeat appointment whose ending date is on or after luDate's day, or
		/// which has no ending date. Unlike GetSingleAppointmentList, it does not clear the list
		/// first, so IDs are appended to whatever it already holds.
		/// </summary>
		public void GetRepeatingAppointmentList(DateTime luDate, ArrayList RptAppointmentIDs)
		{
			SqlDataReader reader = null;

			string LastUpdateDateString = luDate.ToShortDateString();
			
			StringBuilder cmd = new StringBuilder("SELECT ");
			cmd.Append(Utils.BuildColumnList(System.Enum.GetNames(typeof(RepeatAppointmentColumns))));
			cmd.Append("FROM [Repeat Appointment] ");
			cmd.Append(" where ([Ending Date] >= '" + LastUpdateDateString + "'");
			cmd.Append(" or [Ending Date] is null)");
			cmd.Append(" and not Status=7");

			string sqlCmd = cmd.ToString();
			SqlCommand sqlCommand = new SqlCommand(sqlCmd, this.sqlPracticeConnection);
			
			try
			{
				sqlCommand.Connection.Open();
				reader = sqlCommand.ExecuteReader();
			
				while (reader.Read())
				{
					int ApptID = reader.GetInt32((int)RepeatAppointmentColumns.Unique_ID);
					RptAppointmentIDs.Add(ApptID);
				}
			}
			catch(Exception Ex)
			{
				throw new HL7DBException("GetRepeatingAppointmentList",Ex);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				sqlCommand.Connection.Close();
			}
		}
		

		/// <summary>
		/// Returns false only when the repeat row itself is missing; a window with no occurrences
		/// returns true with nothing added. A table function expands the series between the two
		/// days, and the stored time of day trims the edge days. The window here is closed at its
		/// start and open at its end, the reverse of GetSingleAppointmentList. With a start at
		/// 09:30, a 09:30 occurrence on the first day is kept; with an end at 09:30, a 09:30
		/// occurrence on the last day is dropped.
		/// </summary>
		public bool GetRepeatingAppointmentInstances(int RptApptID, DateTime StartDate, DateTime EndDate, StringCollection InstanceDates)
		{
			SqlDataReader reader = null;
			
			RepeatAppointmentInfo rrow = new RepeatAppointmentInfo();
			
			if (!GetRptAppointmentRow(RptApptID, rrow))
			{
				return false;
			}
			
			// Only the time-of-day part of the repeat row is used below, as every occurrence
			// shares it.
			TimeSpan ATime = rrow.AppointmentTime.TimeOfDay;

			string StartDateString = StartDate.ToShortDateString();
			string EndDateString = EndDate.ToShortDateString();
			StringBuilder cmd = new StringBuilder("SELECT [Appt Date] from fnL_GetAppointments");
			cmd.Append("('" + StartDateString + "', '" + EndDateString + "')");
			cmd.Append(" where [Unique ID]=" + RptApptID + " order by [Appt Date]");

			string sqlCmd = cmd.ToString();
			SqlCommand sqlCommand = new SqlCommand(sqlCmd, this.sqlPracticeConnection);
			
			try
			{
				sqlCommand.Connection.Open();
				reader = sqlCommand.ExecuteReader();
			
				while (reader.Read())
				{
					DateTime Date = reader.GetDateTime(0);
					
					if (Date.Date == StartDate.Date && ATime < StartDate.TimeOfDay)
					{
						continue;
					}
					if (Date.Date == EndDate.Date && ATime >= EndDate.TimeOfDay)
					{
						continue;
					}

					// Dates are stored as culture-formatted short date strings, and these strings
					// become instance rows' Start_Date.
					InstanceDates.Add(Date.ToShortDateString());
				}
			}
			catch(Exception Ex)
			{
				throw new HL7DBException("GetRepeatingAppointmentInstances", Ex);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				sqlCommand.Connection.Close();
			}
			
			return true;
		}
		
		/// <summary>
		/// Fills rrow from the repeat row and returns true, or returns false when the ID has no
		/// row.
		/// </summary>
		private bool GetRptAppointmentRow(int RptApptID, RepeatAppointmentInfo rrow)
		{
			SqlDataReader reader = null;

			StringBuilder cmd = new StringBuilder("SELECT ");
			cmd.Append(Utils.BuildColumnList(System.Enum.GetNames(typeof(RepeatAppointmentColumns))));
			cmd.Append("FROM [Repeat Appointment] ");
			cmd.Append("where [Unique ID] = " + RptApptID );

			string sqlCmd = cmd.ToString();
			SqlCommand sqlCommand = new SqlCommand(sqlCmd, this.sqlPracticeConnection);
			
			try
			{
				sqlCommand.Connection.Open();
				reader = sqlCommand.ExecuteReader();
			
				if (reader.Read())
				{
					rrow.RepeatBasis = reader.GetInt32((int)RepeatAppointmentColumns.Repeat_Basis);
					rrow.Interval = reader.GetInt32((int)RepeatAppointmentColumns.Interval);
					rrow.StartingDate = reader.GetDateTime((int)RepeatAppointmentColumns.Starting_Date);
					if (!reader.IsDBNull((int)RepeatAppointmentColumns.Ending_Date))
					{
						rrow.EndingDate = reader.GetDateTime((int)RepeatAppointmentColumns.Ending_Date);
					}
					else
					{
						// A null ending date becomes ten years after the current moment, so
						// EndingDate is always set.
						rrow.EndingDate = DateTime.Now.AddYears(10);
					}
					rrow.AppointmentTime = reader.GetDateTime((int)RepeatAppointmentColumns.Appointment_Time);
					rrow.Unique_ID = RptApptID;
				}
				else
				{
					return false;
				}
			}
			catch(Exception Ex)
			{
				throw new HL7DBException("GetRptAppointmentRow", Ex);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				sqlCommand.Connection.Close();
			}
			
			return true;
		}
		
		/// <summary>
		/// Appends one CMessage per stored S12 message for this appointment on the named
		/// connection. The connection name is passed as a parameter, and null is sent as an empty
		/// string.
		/// </summary>
		public void GetS12MessageData(int AptID, 
		                              string ConnectionName, 
		                              ArrayList Messages)
		{
			SqlDataReader reader = null;
			StringBuilder cmd = new StringBuilder();

			cmd.Append(" select AptRepeatDate, Message from HL7Messages m ");
			cmd.Append(" inner join HL7Trigger t on m.TriggerID=t.ID ");
			cmd.Append(" inner join HL7MessageData d on m.MessageDataID=d.ID ");
			cmd.Append(" where t.IntID= " + AptID);
			cmd.Append(" and m.Connection=@ConnectionName ");
			cmd.Append(" and t.EventType=" + (int)eHL7EventType.S12);

			string sqlCmd = cmd.ToString();
			SqlCommand sqlCommand = new SqlCommand(sqlCmd, this.sqlPracticeConnection);
			sqlCommand.Parameters.AddWithValue("@ConnectionName", ConnectionName ?? "");
			
			try
			{
				sqlCommand.Connection.Open();
				reader = sqlCommand.ExecuteReader();
			
				while (reader.Read())
				{
					CMessage M = new CMessage();
					// A null repeat date leaves AptRepeatDate at whatever CMessage sets by
					// default.
					if (!reader.IsDBNull(0))
					{
						M.AptRepeatDate = reader.GetDateTime(0);
					}
					M.CompressedMessageData = reader.GetString(1);
					Messages.Add( M );
				}
			}
			catch(Exception Ex)
			{
				throw new HL7DBException("GetS12MessageData", Ex);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				sqlCommand.Connection.Close();
			}
		}

		/// <summary>
		/// Returns true only when the repeat row exists and its ending date falls before today. A
		/// missing row returns false. A null ending date leaves EDate at MaxValue, so such a series
		/// never counts as expired.
		/// </summary>
		public bool HasRptAppointmentExpired(int ApptID)
		{
			SqlDataReader reader = null;
			DateTime EDate = DateTime.MaxValue;

			StringBuilder cmd = new StringBuilder("SELECT [Ending Date]");
			cmd.Append("FROM [Repeat Appointment] ");
			cmd.Append("where [Unique ID] = " + ApptID );

			string sqlCmd = cmd.ToString();
			SqlCommand sqlCommand = new SqlCommand(sqlCmd, this.sqlPracticeConnection);
			
			try
			{
				sqlCommand.Connection.Open();
				reader = sqlCommand.ExecuteReader();
			
				if (reader.Read())
				{
					if (!reader.IsDBNull(0))
						EDate = reader.GetDateTime(0);
				}
				else
				{
					return false;
				}
					
				// The return inside try still runs the finally block, so the reader and connection
				// are closed on every path.
				if (EDate < DateTime.Today)
					return true;
			}
			catch( Exception Ex)
			{
				throw new HL7DBException("HasRptAppointmentExpired", Ex);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				sqlCommand.Connection.Close();
			}
			
			return false;
		}
		
		
	}
}
