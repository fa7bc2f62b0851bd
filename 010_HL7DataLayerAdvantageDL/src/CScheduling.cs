/*
 * Reads appointment data from Advantage tables into the HL7 Appointment dataset for single and
 * repeating appointments, and expands each repeat rule into instance dates inside a requested time
 * window. One lazily created instance holds a single connection, supplied through SetConnection,
 * and every query opens and closes that connection around its own command. For a repeating
 * appointment the instance dates are generated first and exception dates removed. Only then are
 * the appointment row, provider, reason and instance rows filled. Other public methods list single
 * appointment IDs in a window and repeats not yet ended, read stored S12 message data, and test
 * whether a repeat has expired. Most database errors are wrapped in HL7DBException, while facility
 * and address lookups fall back to empty strings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using HL7.Common;
using HL7.Common.DataSets;
using Advantage.Data.Provider;


namespace HL7.DataLayer.AdvantageDL
{
	public class CScheduling
	{
		/// <summary>
		/// Shared by every query in the class and null until SetConnection runs. Each method opens
		/// it just before executing and closes it in a finally block, so it is closed again between
		/// calls.
		/// </summary>
		private AdsConnection adsPracticeConnection;

		static private CScheduling Instance = null;

		#region Singleton Routines
		/// <summary> 
		/// GetSch. Retrieve CScheduling instance. 
		/// </summary> 
		static public CScheduling GetSch() 
		{ 
			// Created on the first call only; later calls return the same object, so a connection
			// set once serves every caller.
			if (Instance == null)
			{
				Instance = new CScheduling();
			}

			return Instance;
		}

		/// <summary> 
		/// CScheduling. Private constructor. 
		/// </summary> 				
		private CScheduling()
		{
		}
		#endregion


		/// <summary>
		/// Replaces the connection used by all later queries; it must be called before any data
		/// method, since each one builds its command on this field.
		/// </summary>
		public void SetConnection(string Con)
		{
			adsPracticeConnection = new AdsConnection(Con);
		}

		/// <summary> 
		/// GetSingleAppointment.
		/// Retrieve Single Appointment Data. 
		/// </summary> 
		public bool GetSingleAppointment(int AppointmentID, HL7.Common.DataSets.Appointment Appointmentds)
		{
			AdsDataReader reader = null;
			string sResourceCode = "";
			string sReason = "";
			DateTime dtStartDate = DateTime.MinValue;
			int iCaseNumber = 0;

			// Constraints stay off while the appointment row is filled in two separate phases;
			// they are turned back on only after the instance row is added.
			Appointmentds.EnforceConstraints = false;

			StringBuilder sqlCmd = new StringBuilder("SELECT ");
			sqlCmd.Append(Utils.BuildColumnList(Enum.GetNames(typeof(AppointmentColumns))));
			sqlCmd.Append("FROM [OHAPP] ");
			sqlCmd.Append("where [ID] = " + AppointmentID.ToString());
			string sql = sqlCmd.ToString();

			AdsCommand cmd = new AdsCommand(sql, adsPracticeConnection);
 
			try
			{
				cmd.Connection.Open();			
				reader =  cmd.ExecuteReader();
				// No OHAPP row for the ID gives false after the finally block closes the reader
				// and connection, and nothing is added to the dataset.
				if (reader.Read())
				{
					Appointment.AppointmentTblRow row;
					row = Appointmentds.AppointmentTbl.NewAppointmentTblRow();
					row.AppointmentID = AppointmentID;
					row.Type = "SINGLE";
					row.Chart_Number = GetNullableString(reader, (int)AppointmentColumns.Chart_Number);
					row.Comment = GetNullableString(reader, (int)AppointmentColumns.Note);
					row.Duration = reader.GetInt32((int)AppointmentColumns.Length);
					row.Duration_Units = "min";
					row.End_Date = DateTime.Now; 
					row.Filler_Contact_Person = "";

					if (!reader.IsDBNull((int)AppointmentColumns.User_Code))
						row.Filler_Contact_Person = reader.GetString((int)AppointmentColumns.User_Code);

					if (!reader.IsDBNull((int)AppointmentColumns.Case_Number))
						iCaseNumber = reader.GetInt32((int)AppointmentColumns.Case_Number);

					if (!reader.IsDBNull((int)AppointmentColumns.Reason_Code))
						sReason = reader.GetString((int)AppointmentColumns.Reason_Code);
										
					// Seconds are dropped and both parts are zero-padded: a start time of 9:05:30
					// becomes "0905".
					TimeSpan tsTime = reader.GetTimeSpan((int)AppointmentColumns.Start_Time);
					string sHours = tsTime.Hours.ToString("D2");
					string sMinutes = tsTime.Minutes.ToString("D2"); 
					row.Time = sHours + sMinutes;
					
					// The date and provider code are kept in locals because they are used only
					// after the reader has been closed.
					dtStartDate = reader.GetDateTime((int)AppointmentColumns.Date); 
					sResourceCode = GetNullableString(reader, (int)AppointmentColumns.Provider);

					Appointmentds.AppointmentTbl.AddAppointmentTblRow(row);
				}
				else
				{
					return false;
				}

			}
			catch (Exception e)
			{
				throw new HL7DBException("GetSingleAppointment", e);
			}
			finally
			{
				if (reader != null)
					reader.Close();
				cmd.Connection.Close();
				cmd.Dispose();
			}

			// This second phase runs after the first reader and connection are closed, because
			// each helper below opens the shared connection again for its own query.
			try
			{
                // Rows[0] is the row added above only when AppointmentTbl was empty on entry, so
                // callers are expected to pass a fresh dataset.
                Appointment.AppointmentTblRow resourceRow = (Appointment.AppointmentTblRow) Appointmentds.AppointmentTbl.Rows[0];
                
				if (sResourceCode != "")
					GetProviderRow(sResourceCode, resourceRow);
				else
				{
					resourceRow.Resource_Code = "";
					resourceRow.Resource_Credentials = "";
					resourceRow.Resource_First_Name = "";
					resourceRow.Resource_Last_Name = "";
					resourceRow.Resource_Middle_Initial = "";
				}

				// GetReason throws when the code has no OHRSN row; that error is wrapped again by
				// the catch below.
				GetReason(sReason, resourceRow);
						
				string sPhone = "";
				string sAddress = "";
				resourceRow.Filler_Contact_Address = "";
				resourceRow.Filler_Contact_Phone = "";
				resourceRow.Filler_Contact_Location = "";

				// A case number of zero, including a null column, means no facility lookup, and
				// the filler contact fields stay empty. A failed facility lookup returns an empty
				// code, which skips the address query but still stores an empty location.
				if (iCaseNumber != 0)
				{
					string sFacility = GetFacilityCode(iCaseNumber);
					if (sFacility != "")
					{
						GetAddressInfo(sFacility, out sPhone, out sAddress);
					}
					resourceRow.Filler_Contact_Address = sAddress;
					resourceRow.Filler_Contact_Phone = sPhone;
					resourceRow.Filler_Contact_Location = sFacility;
				}

				Appointment.InstanceTblRow instrow;
				instrow = Appointmentds.InstanceTbl.NewInstanceTblRow();
				instrow.AppointmentID = AppointmentID;
				// The single appointment has exactly one instance, its date in the current
				// culture's short format, the same format used for repeating instances.
				instrow.Start_Date = dtStartDate.ToShortDateString();
				Appointmentds.InstanceTbl.AddInstanceTblRow(instrow);

				// Re-enabling constraints checks every row added so far; any violation throws here
				// and is wrapped as HL7DBException.
				Appointmentds.EnforceConstraints = true;
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetSingleAppointment", e);
			}
		
			return true;
		}

		/// <summary> 
		/// GetRepeatingAppointment.
		/// Retrieve Repeating Appointment Data with its instances inside the requested window. 
		/// </summary> 
		public bool GetRepeatingAppointment(int AppointmentID, CRepeatInfo Info, HL7.Common.DataSets.Appointment Appointmentds)
		{
			AdsDataReader reader = null;
			string sResourceCode = "";
			string sReason = "";

			Appointmentds.EnforceConstraints = false;

			DateTime dtWindowStart = Info.Start;
			DateTime dtWindowEnd = Info.End;
			StringCollection instanceDates = new StringCollection();

			// Instance dates are computed before the appointment row is read; false here means the
			// repeat ID has no OHRPT row.
			if (!GetRepeatingAppointmentInstances(AppointmentID, dtWindowStart, dtWindowEnd, instanceDates))
				return false;

			RemoveRepeatingInstanceExceptions(AppointmentID, instanceDates);

			// If no date fell inside the window, or every date was removed as an exception, the
			// method returns false and the dataset gets no rows.
			if (instanceDates.Count == 0)
				return false;

			StringBuilder sqlCmd = new StringBuilder("SELECT ");
			sqlCmd.Append(Utils.BuildColumnList(Enum.GetNames(typeof(RepeatAppointmentColumns))));
			sqlCmd.Append("FROM [OHRPT] ");
			sqlCmd.Append("where [ID] = " + AppointmentID.ToString());
			string sql = sqlCmd.ToString();

			AdsCommand cmd = new AdsCommand(sql, adsPracticeConnection);

			try
			{
				cmd.Connection.Open();
				reader =  cmd.ExecuteReader();
				if (reader.Read())
				{
					Appointment.AppointmentTblRow row;
					row = Appointmentds.AppointmentTbl.NewAppointmentTblRow();
					row.AppointmentID = AppointmentID;
					row.Type = "REPEATING";
					row.Chart_Number = GetNullableString(reader, (int)RepeatAppointmentColumns.Chart_Number);
					row.Comment = GetNullableString(reader, (int)RepeatAppointmentColumns.Note);
					row.Duration = reader.GetInt32((int)RepeatAppointmentColumns.Length);
					row.Duration_Units = "min";
					row.Filler_Contact_Person = "";

					if (!reader.IsDBNull((int)RepeatAppointmentColumns.User_Code))
						row.Filler_Contact_Person = reader.GetString((int)RepeatAppointmentColumns.User_Code);

					if (!reader.IsDBNull((int)RepeatAppointmentColumns.Reason_Code))
						sReason = reader.GetString((int)RepeatAppointmentColumns.Reason_Code);

					// An open-ended repeat gets a fixed far-future end date in the row, while
					// instance generation treats the same null as DateTime.MaxValue.
					if (!reader.IsDBNull((int)RepeatAppointmentColumns.End_Date))
						row.End_Date = reader.GetDateTime((int)RepeatAppointmentColumns.End_Date);
					else
						row.End_Date = new DateTime(2099, 1, 1);

					TimeSpan tsTime = reader.GetTimeSpan((int)RepeatAppointmentColumns.Time);
					string sHours = tsTime.Hours.ToString("D2");
					string sMinutes = tsTime.Minutes.ToString("D2");
					row.Time = sHours + sMinutes;

					sResourceCode = GetNullableString(reader, (int)RepeatAppointmentColumns.Provider);

					Appointmentds.AppointmentTbl.AddAppointmentTblRow(row);
				}
				else
				{
					return false;
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetRepeatingAppointment", e);
			}
			finally
			{
				if (reader != null)
					reader.Close();
				cmd.Connection.Close();
				cmd.Dispose();
			}

			try
			{
				Appointment.AppointmentTblRow resourceRow = (Appointment.AppointmentTblRow) Appointmentds.AppointmentTbl.Rows[0];

				if (sResourceCode != "")
					GetProviderRow(sResourceCode, resourceRow);
				else
				{
					resourceRow.Resource_Code = "";
					resourceRow.Resource_Credentials = "";
					resourceRow.Resource_First_Name = "";
					resourceRow.Resource_Last_Name = "";
					resourceRow.Resource_Middle_Initial = "";
				}

				GetReason(sReason, resourceRow);

				// Repeating appointments never get facility contact data; these fields are always
				// empty.
				resourceRow.Filler_Contact_Address = "";
				resourceRow.Filler_Contact_Phone = "";
				resourceRow.Filler_Contact_Location = "";

				// One InstanceTbl row is added for each remaining date, in the order the generator
				// produced them.
				foreach (string sInstanceDate in instanceDates)
				{
					Appointment.InstanceTblRow instrow;
					instrow = Appointmentds.InstanceTbl.NewInstanceTblRow();
					instrow.AppointmentID = AppointmentID;
					instrow.Start_Date = sInstanceDate;
					Appointmentds.InstanceTbl.AddInstanceTblRow(instrow);
				}

				Appointmentds.EnforceConstraints = true;
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetRepeatingAppointment.  ID=" + AppointmentID.ToString(), e);
			}

			return true;
		}

		/// <summary>
		/// Looks up phone and first street line for a facility code in MWADD; no row or any
		/// exception leaves both outputs empty.
		/// </summary>
		private void GetAddressInfo(string sFacility, out string sPhone, out string sAddress)
		{
			AdsDataReader reader = null;
			// The out values are set before the query so that every path, including a swallowed
			// exception, returns empty strings rather than unassigned values.
			sPhone = "";
			sAddress = "";
			StringBuilder sqlCmd = new StringBuilder("SELECT Phone, [Street 1] from [MWADD] ");
			sqlCmd.Append("where [Code] = :Code");
			string sql = sqlCmd.ToString();

			AdsCommand cmd = new AdsCommand(sql, adsPracticeConnection);
			// The facility code is bound to the named :Code parameter instead of being placed in
			// the SQL text.
			cmd.Parameters.Add(new AdsParameter("Code", sFacility));
			try
			{
				cmd.Connection.Open();			
				reader =  cmd.ExecuteReader();
				if ( reader.Read() )
				{
					sPhone = GetNullableString(reader, 0);
					sAddress = GetNullableString(reader, 1);
				}

			}
			catch (Exception )
			{
			}
			finally
			{
				if (reader != null)
					reader.Close();
				cmd.Connection.Close();
				cmd.Dispose();
			}
	
		}
		/// <summary>
		/// Returns the facility code of a case from MWCAS, or an empty string when there is no row,
		/// the column is null or the query throws.
		/// </summary>
		private string GetFacilityCode(int iCaseNumber)
		{
			AdsDataReader reader = null;
			string sFacility = "";
			StringBuilder sqlCmd = new StringBuilder("SELECT Facility from [MWCAS] ");
			sqlCmd.Append("where [Case Number] = " + iCaseNumber.ToString());
			string sql = sqlCmd.ToString();

			AdsCommand cmd = new AdsCommand(sql, adsPracticeConnection);
			try
			{
				cmd.Connection.Open();			
				reader =  cmd.ExecuteReader();
				if ( reader.Read() )
				{
					sFacility = GetNullableString(reader, 0);
				}
			}
			catch (Exception e)
			{
				string s = e.Message;
			}
			finally
			{
				if (reader != null)
					reader.Close();

				cmd.Connection.Close();
				cmd.Dispose();
			}
			return sFacility;
		}

		private void GetProviderRow(string Provider, Appointment.AppointmentTblRow arow)
		{
			// The resource fields are blanked first, so every early return below leaves the row
			// with empty provider data instead of stale values.
			arow.Resource_Code = "";
			arow.Resource_Credentials = "";
			arow.Resource_First_Name = "";
			arow.Resource_Last_Name = "";
			arow.Resource_Middle_Initial = "";

			// A code with characters outside letters and digits is only logged; no lookup is made.
			if (!Utils.IsAlphaNumberic(Provider))
			{
				HL7Logging.WriteErrorLogFile("Warning.  A Provider with invalid characters has been detected. " + Provider, true);
                return;
			}
			
			ProviderInfo pi = new ProviderInfo();
			GetProviderInfo(Provider, pi);

			// The provider lookup leaves ResourceCode null when no provider matches, which is how
			// a missing provider is detected here.
			if (pi.ResourceCode == null)
			{
				HL7Logging.WriteErrorLogFile("Warning.  The Provider referenced does not exist. - " + Provider, true);
				return;
			}

			arow.Resource_Code = pi.ResourceCode;
			arow.Resource_Credentials = pi.ResourceCredentials;
			arow.Resource_First_Name = pi.ResourceFirstName;
			arow.Resource_Last_Name = pi.ResourceLastName;
			arow.Resource_Middle_Initial = pi.ResourceMiddleInitial;
		}
		/// <summary>
		/// Delegates to the patient demographics singleton, which fills the supplied ProviderInfo
		/// in place.
		/// </summary>
		private void GetProviderInfo(string ProviderID, ProviderInfo pi)
		{
			CPatientDemographics.GetPDem().GetProviderInfo(ProviderID, pi);
		}

		private void GetReason(string ReasonCode, Appointment.AppointmentTblRow row)
		{
			// Reason is always reset, so an empty or rejected code leaves it as an empty string.
			row.Reason = "";
			if (ReasonCode == "")
			{
				return;
			}
			// Codes with characters outside letters and digits are logged as non-critical and no
			// query is run.
			if (!Utils.IsAlphaNumberic(ReasonCode))
			{
				HL7Logging.WriteErrorLogFile("Warning (non-critical).  A Reason code with invalid characters has been detected. " + ReasonCode, true);
				return;
			}

			AdsDataReader  reader =null;
			StringBuilder sqlCmd = new StringBuilder("SELECT Description from [OHRSN] ");
			sqlCmd.Append("where [Code] = '" + ReasonCode + "'");
			string sql = sqlCmd.ToString();

			AdsCommand cmd = new AdsCommand(sql, adsPracticeConnection);

			try
			{
				cmd.Connection.Open();			
				reader =  cmd.ExecuteReader();
				if ( reader.Read() )
				{
					row.Reason = GetNullableString(reader, 0);
				}
				else
				{
					// Thrown inside the try, so the catch below wraps it once more; callers see an
					// HL7DBException whose inner exception is this one.
					throw new HL7DBException("Reason not found.  Code: " + ReasonCode);
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetReason", e);
			}
			finally
			{
				if (reader != null)
					reader.Close();

				cmd.Connection.Close();
				cmd.Dispose();
			}
		}


		/// <summary> 
		/// GetSingleAppointmentList.  This routine is passed  
		/// an empty ArrayList.  This routine will  
		/// populate this ArrayList with a list of Single Appointment IDs. 
		/// (Note that this does not include Repeating Appointments)
		/// </summary> 
		public void GetSingleAppointmentList(DateTime WindowStart, int WindowWidthDays, ArrayList AppointmentIDs)
		{
			AdsDataReader reader = null;
			// The window end is WindowStart plus the width in days, keeping the same time of day;
			// a width of 1 from 10:00 on day D ends at 10:00 on D+1.
			DateTime dtWindowEnd = WindowStart.AddDays(WindowWidthDays);
			
			String sWindowStart = WindowStart.ToShortDateString();
			TimeSpan tsWindowStart = WindowStart.TimeOfDay;		
			String sWindowEnd = dtWindowEnd.ToShortDateString();
			TimeSpan tsWindowEnd = dtWindowEnd.TimeOfDay;		
			
			// The list is cleared first, so it holds only this call's results.
			AppointmentIDs.Clear();
			
			StringBuilder sqlCmd = new StringBuilder("SELECT ");
			sqlCmd.Append(Utils.BuildColumnList(Enum.GetNames(typeof(AppointmentColumns))));
			// The SQL range is date-only and inclusive at both ends; the boundary-day times are
			// filtered in the loop below.
			sqlCmd.Append(" from [OHAPP] " + "where [Date] between '" + sWindowStart + "' and '" + sWindowEnd + "'");
			
			string sql = sqlCmd.ToString();

			AdsCommand cmd = new AdsCommand(sql, adsPracticeConnection);
 
			try
			{
				cmd.Connection.Open();			
				reader =  cmd.ExecuteReader();
				
				while ( reader.Read() )
				{
					// Rows whose start time is null fail the IsDBNull test below and are never
					// added.
					int iID = reader.GetInt32((int)AppointmentColumns.ID);
					DateTime dtDate = reader.GetDateTime((int)AppointmentColumns.Date);
					
					// To exclude any extra records that fall between the datetime
					if (!reader.IsDBNull((int)AppointmentColumns.Start_Time)) // Time
						{
							TimeSpan tsTime = reader.GetTimeSpan((int)AppointmentColumns.Start_Time);
						
							// Start is exclusive and end inclusive: with a window from 10:00 on D
							// to 10:00 on D+1, an appointment at 10:00 on D is skipped, 10:00 on
							// D+1 is kept and 10:30 on D+1 is skipped.
							if(dtDate.Date == WindowStart.Date && tsTime <= tsWindowStart)
								continue;
							
							if(dtDate.Date == dtWindowEnd.Date && tsTime > tsWindowEnd)
								continue;

							AppointmentIDs.Add(iID);
						}
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetSingleAppointmentList", e);
			}
			finally
			{
				if (reader != null)
					reader.Close();
				cmd.Connection.Close();
				cmd.Dispose();
			}
		}

		/// <summary> 
		/// GetRepeatingAppointmentList.  This routine is passed  
		/// a local date and an empty ArrayList.  This routine will  
		/// populate this ArrayList with a list of Repeating Appointment IDs. 
		/// </summary> 
		public void GetRepeatingAppointmentList(DateTime luDate, ArrayList RptAppointmentIDs)
		{
			AdsDataReader reader = null;
			// The list is not cleared, so IDs are appended to whatever it already holds. A repeat
			// qualifies when its end date is on or after luDate or it has no end date; its start
			// date is not checked.
			String sDateCheck = luDate.ToShortDateString();
			StringBuilder sqlCmd = new StringBuilder("SELECT ");
			sqlCmd.Append(Utils.BuildColumnList(Enum.GetNames(typeof(RepeatAppointmentColumns))));
			sqlCmd.Append("FROM [OHRPT] ");
			sqlCmd.Append("where [End Date] >= '" + sDateCheck + "'");
			sqlCmd.Append(" or [End Date] is null");

			string sql = sqlCmd.ToString();

			AdsCommand cmd = new AdsCommand(sql, adsPracticeConnection);
 
			try
			{
				cmd.Connection.Open();			
				reader =  cmd.ExecuteReader();
				
				while ( reader.Read() )
				{
					int iID = reader.GetInt32((int)RepeatAppointmentColumns.ID);
					RptAppointmentIDs.Add(iID);
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetRepeatingAppointmentList", e);
			}
			finally
			{
				if (reader != null)
					reader.Close();
				cmd.Connection.Close();
				cmd.Dispose();
			}
		}
		private string GetNullableString(AdsDataReader Reader, int Index)
		{
			// A null column gives an empty string; otherwise only trailing spaces are removed, so
			// "AB  " becomes "AB" while leading spaces stay.
			string sRetVal = "";
			char[] cTrimChar = {' '};
			if (!Reader.IsDBNull(Index))
			{
				sRetVal = Reader.GetString(Index).TrimEnd(cTrimChar);
			}
			return sRetVal;
		}

		/// <summary> 
		/// GetRepeatingAppointmentInstances.
		/// Retrieve Instances of single Repeat Appointment Data.
		/// </summary> 
		public bool GetRepeatingAppointmentInstances(int RptApptID,
			DateTime WindowStart, DateTime WindowEnd, StringCollection InstanceDates)
		{
			string sSkipUnit = "";
			string sDays = "";
			// These defaults matter only when no row is found, and then the method returns false
			// before using them.
			int nSkips = 1;
			DateTime dtTime = DateTime.MinValue;
			
			AdsDataReader reader = null;

			DateTime dtStartDate = DateTime.MinValue;
			DateTime dtEndDate = DateTime.MinValue;

			StringBuilder sqlCmd = new StringBuilder("SELECT ");
			sqlCmd.Append(Utils.BuildColumnList(Enum.GetNames(typeof(RepeatAppointmentColumns))));
			sqlCmd.Append("FROM [OHRPT] ");
			sqlCmd.Append("where [ID] = " + RptApptID.ToString());
			string sql = sqlCmd.ToString();

			AdsCommand cmd = new AdsCommand(sql, adsPracticeConnection);
 
			try
			{
				cmd.Connection.Open();			
				reader =  cmd.ExecuteReader();
				
				if (reader.Read())
				{
					sSkipUnit = GetNullableString (reader, (int)RepeatAppointmentColumns.Unit);
					sDays = GetNullableString (reader, (int)RepeatAppointmentColumns.Day);
					nSkips = reader.GetInt32((int)RepeatAppointmentColumns.Skips);
					TimeSpan tsTime = reader.GetTimeSpan((int)RepeatAppointmentColumns.Time);
					// The date part is a fixed dummy day; only the hour and minute are used, for
					// boundary-day comparisons in CheckApptTimeInWindow.
					dtTime = new DateTime(2000, 1, 1, tsTime.Hours, tsTime.Minutes, 0);
					dtStartDate = reader.GetDateTime((int)RepeatAppointmentColumns.Start_Date);
					// A null end date becomes DateTime.MaxValue, so the end-date checks in the
					// generators never stop the walk; only the window end does.
					dtEndDate = reader.IsDBNull((int)RepeatAppointmentColumns.End_Date) ? DateTime.MaxValue : reader.GetDateTime((int)RepeatAppointmentColumns.End_Date);
				}
				else
				{
					return false;
				}

			}
			catch (Exception e)
			{
				throw new HL7DBException("GetRepeatingAppointmentInstances", e);
			}
			finally
			{
				if (reader != null)
					reader.Close();
				cmd.Connection.Close();
				cmd.Dispose();
			}

			try
			{
				// The unit is compared case-insensitively. A yearly repeat adds no dates but still
				// returns true, which the caller then treats as an empty instance list.
				switch(sSkipUnit.ToUpper())
				{
					case "YEARLY":
						// yearly repeats are not processed
						break;

					case "DAILY":
						GetDailyApt(dtTime, dtStartDate, dtEndDate, WindowStart, WindowEnd, 
							InstanceDates, nSkips);
						break;

					case "WEEKLY":
						GetWeeklyApt(dtTime, dtStartDate, dtEndDate, WindowStart, WindowEnd, 
							InstanceDates, nSkips, sDays);
						break;

					case "MONTHLY":
						GetMonthlyApt(dtTime, dtStartDate, dtEndDate, WindowStart, WindowEnd, 
							InstanceDates, nSkips, sDays);
						break;

					default:
						// Thrown inside the try, so it is wrapped a second time by the catch
						// below.
						throw new HL7DBException("Invalid repeat appointment Unit: " + sSkipUnit);
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetRepeatingAppointmentInstances", e);
				
			}

			return true;
		}

		private void GetDailyApt(DateTime ApptTime, DateTime StartDate, DateTime EndDate, 
			DateTime WindowStart, DateTime WindowEnd, StringCollection InstanceDates, int Skips)
		{
			// The walk starts at the repeat's own start date, not the window start, so the step
			// pattern stays aligned. With Skips 3 from the 1st the dates are the 1st, 4th, 7th and
			// so on, and only those passing the window check are kept.
			DateTime dtPtr = StartDate;
			while (true)
			{
				if (CheckApptTimeInWindow(dtPtr, WindowStart, WindowEnd, ApptTime))
				{
					InstanceDates.Add(dtPtr.ToShortDateString());
				}
				dtPtr = dtPtr.AddDays(Skips);
				if (dtPtr.Date > WindowEnd.Date)
					break;
				if (dtPtr.Date > EndDate.Date)
					break;
			}
		}

		private void GetWeeklyApt(DateTime ApptTime, DateTime StartDate, DateTime EndDate, 
			DateTime WindowStart, DateTime WindowEnd, StringCollection InstanceDates, 
			int Skips, string sDays)
		{
			DateTime dtPtr = StartDate;
			while (true)
			{
				// Each pass walks day by day through the rest of the current week, keeping days
				// listed in sDays that fall in the window.
				for(int loop = 0; loop < 7; loop++)
				{
					if (IsDayInDaysString(sDays, dtPtr.DayOfWeek))
					{
						if (CheckApptTimeInWindow(dtPtr, WindowStart, WindowEnd, ApptTime))
						{
							InstanceDates.Add(dtPtr.ToShortDateString());
						}
					}
					dtPtr = dtPtr.AddDays(1);
					if (dtPtr.Date > WindowEnd.Date)
						return;
					if (dtPtr.Date > EndDate.Date)
						return;

					// Weeks run Sunday to Saturday here: reaching Sunday ends the pass, so the
					// first pass may cover fewer than seven days.
					if (dtPtr.DayOfWeek == DayOfWeek.Sunday)
						break;
				}
				
				// After a full week the pointer skips Skips-1 more weeks. With Skips 2 and sDays
				// "MoWe", one week's Monday and Wednesday are checked, the following week is
				// skipped, and the walk resumes on the Sunday after it.
				if (Skips > 1)
					dtPtr = dtPtr.AddDays((Skips-1) * 7);
				if (dtPtr.Date > WindowEnd.Date)
					return;
				
				if (dtPtr.Date > EndDate.Date)
					break;
			}
		}
		private void GetMonthlyApt(DateTime ApptTime, DateTime StartDate, DateTime EndDate, 
			DateTime WindowStart, DateTime WindowEnd, StringCollection InstanceDates, 
			int Skips, string sDays)
		{
			// The first character picks the format: T for a day of the month, Y for an nth
			// weekday. An empty string throws here, and the caller wraps that error.
			if (sDays[0] == 'T')
			{
				int iDate = 0;
				// One or two digits follow the T: "T5" gives day 5 and "T15" gives day 15. A month
				// without that day produces no instance.
				if (sDays.Length < 3) 
					iDate = int.Parse(sDays.Substring(1, 1));
				else
					iDate = int.Parse(sDays.Substring(1, 2));

				DateTime dtPtr = StartDate;
				while (true)
				{
					if (dtPtr.Day == iDate)
					{
						if (CheckApptTimeInWindow(dtPtr, WindowStart, WindowEnd, ApptTime))
						{
							InstanceDates.Add(dtPtr.ToShortDateString());
						}
					}
					dtPtr = dtPtr.AddDays(1);
					if (dtPtr.Date > WindowEnd.Date)
						return;
					if (dtPtr.Date > EndDate.Date)
						return;

					// On reaching the 1st of a new month the pointer jumps Skips-1 further months.
					// With Skips 3 it lands on the 1st of the month three after the last one
					// walked.
					if (dtPtr.Day == 1)
					{
						if (Skips > 1)
							dtPtr = dtPtr.AddMonths(Skips-1);
						if (dtPtr.Date > WindowEnd.Date)
							return;

						if (dtPtr.Date > EndDate.Date)
							break;
					}
				}
			}
			else if ( sDays[0] == 'Y')
			{
				// In "Y2Tu" the digit is the occurrence and the next two letters the weekday,
				// meaning the second Tuesday of each month.
				int iOcc = int.Parse(sDays.Substring(1, 1));
				int iOccCount = 0;
				string sDay = sDays.Substring(2,2);
				// The walk starts at the 1st of the start month so the weekday occurrences already
				// past in that month can be counted.
				DateTime dtPtr = new DateTime(StartDate.Year, StartDate.Month, 1);
				
				// Counts matching weekdays before the start day. If the start is the 12th and
				// Tuesdays fell on the 4th and 11th, the count is already 2 and "Y2Tu" matches
				// nothing more that month.
				for(; dtPtr.Day != StartDate.Day; dtPtr = dtPtr.AddDays(1))
				{
					if (IsDayInDaysString(sDay, dtPtr.DayOfWeek))
						iOccCount += 1;
				}
				
				while (true)
				{
					if ( IsDayInDaysString(sDay, dtPtr.DayOfWeek) )
					{
						iOccCount += 1;
						if (iOccCount == iOcc)
						{
							if (CheckApptTimeInWindow(dtPtr, WindowStart, WindowEnd, ApptTime))
							{
								InstanceDates.Add(dtPtr.ToShortDateString());
							}
						}
					}
					dtPtr = dtPtr.AddDays(1);
					if (dtPtr.Date > WindowEnd.Date)
						return;
					if (dtPtr.Date > EndDate.Date)
						return;

					if (dtPtr.Day == 1)
					{
						if (Skips > 1)
							dtPtr = dtPtr.AddMonths(Skips-1);

						if (dtPtr.Date > WindowEnd.Date)
							return;

						// The occurrence count restarts for each month reached, so the ordinal is
						// counted from that month's 1st.
						iOccCount = 0;
						if (dtPtr.Date > EndDate.Date)
							break;
					}
				}
			}
			else
			{
				throw new HL7DBException("Invalid Monthly Format String.  Expect Yxdd or Tdd.");
			}			
		}

		/// <summary>
		/// Removes from InstanceDates each date listed in OHEXC for this recurring appointment, so
		/// the caller's list shrinks in place.
		/// </summary>
		private void RemoveRepeatingInstanceExceptions(int AppointmentID, StringCollection InstanceDates)
		{
			// any dates in this list will be excepted from the InstanceDates list.
			AdsDataReader  reader =null;
			StringBuilder sqlCmd = new StringBuilder("SELECT [Date] FROM [OHEXC] ");
			sqlCmd.Append("where [Recurring Number] = " + AppointmentID);
			string sql = sqlCmd.ToString();

			AdsCommand cmd = new AdsCommand(sql, adsPracticeConnection);

			try
			{
				cmd.Connection.Open();			
				reader =  cmd.ExecuteReader();
				while ( reader.Read() )
				{
					// remove each excepted date from the list
					DateTime dtDate = reader.GetDateTime(0);
					// Matching relies on both sides using the current culture's short date format.
					// Remove takes out only the first equal string and ignores dates not in the
					// list.
					InstanceDates.Remove(dtDate.ToShortDateString());
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("RemoveRepeatingInstanceExceptions", e);
			}
			finally
			{
				if (reader != null)
					reader.Close();

				cmd.Connection.Close();
				cmd.Dispose();
			}
		}

		private bool CheckApptTimeInWindow(DateTime DtPointer, DateTime WindowStart, DateTime WindowEnd, DateTime ApptTime)
		{
			// Same boundary rule as GetSingleAppointmentList: dates outside the window's date
			// range fail. On the start date the time must be strictly later than the window start
			// time, and on the end date it must be no later than the window end time.
			bool bRetVal = true;
			if (DtPointer.Date == WindowStart.Date)
			{
				if (ApptTime.TimeOfDay <= WindowStart.TimeOfDay)
					bRetVal = false;
			}
			if (DtPointer.Date == WindowEnd.Date)
			{
				if (ApptTime.TimeOfDay > WindowEnd.TimeOfDay)
					bRetVal = false;
			}
			if (! (DtPointer.Date >= WindowStart.Date && DtPointer.Date <= WindowEnd.Date))
				bRetVal = false;

			return bRetVal;
		}

		private bool IsDayInDaysString(string Days, DayOfWeek Day)
		{
			// Each weekday maps to a two-letter code, and the match is a case-insensitive
			// substring search, so "MoWeFr" matches Monday, Wednesday and Friday.
			string sTargetWorkingString = "";
			switch (Day)
			{
				case DayOfWeek.Sunday:
					sTargetWorkingString = "Su";
					break;
				case DayOfWeek.Monday:
					sTargetWorkingString = "Mo";
					break;
				case DayOfWeek.Tuesday:
					sTargetWorkingString = "Tu";
					break;
				case DayOfWeek.Wednesday:
					sTargetWorkingString = "We";
					break;
				case DayOfWeek.Thursday:
					sTargetWorkingString = "Th";
					break;
				case DayOfWeek.Friday:
					sTargetWorkingString = "Fr";
					break;
				case DayOfWeek.Saturday:
					sTargetWorkingString = "Sa";
					break;
			}

			if( (Days.ToUpper().IndexOf(sTargetWorkingString.ToUpper())) != -1 )
				return true; // day matches.
			else
				return false; // day does not match.
		}

		/// <summary> 
		/// GetS12MessageData retrieves the message data for an appointment
		/// from the HL7Messages table. 
		/// </summary> 
		public void GetS12MessageData(int AptID, string ConnectionName, ArrayList Messages)
		{
			// Reads one CMessage per stored S12 message for the appointment and connection name,
			// appending to Messages without clearing it.
			AdsDataReader reader = null;

			StringBuilder sbSQL = new StringBuilder();
			sbSQL.Append(" select AptRepeatDate, Message from HL7Messages m ");
			sbSQL.Append(" inner join HL7Trigger t on m.TriggerID=t.ID ");
			sbSQL.Append(" inner join HL7MessageData d on m.MessageDataID=d.ID ");
			sbSQL.Append(" where t.IntID= " + AptID );
			sbSQL.Append(" and m.Connection=:ConnectionName ");
			sbSQL.Append(" and t.EventType=" + (int)eHL7EventType.S12) ;

			string sSQL = sbSQL.ToString();
			AdsCommand cmd = new AdsCommand(sSQL, adsPracticeConnection);
			// The connection name is bound to the named :ConnectionName parameter; the appointment
			// ID and event type are written into the SQL text.
			cmd.Parameters.Add(new AdsParameter("ConnectionName", ConnectionName));

			try
			{
				cmd.Connection.Open();			
				reader =  cmd.ExecuteReader();
				while ( reader.Read() )
				{
					CMessage sMsg = new CMessage();
					// A null repeat date leaves AptRepeatDate at its default value, while the
					// message text is always read.
					if (! reader.IsDBNull(0))
						sMsg.AptRepeatDate = reader.GetDateTime(0);
					sMsg.CompressedMessageData = reader.GetString(1);
					Messages.Add(sMsg);
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetS12MessageData", e);
			}
			finally
			{
				if ( reader != null )
					reader.Close();

				cmd.Connection.Close();
				cmd.Dispose();
			}
		}

		/// <summary> 
		/// HasRptAppointmentExpired. Repeating appointments have an option to never
		/// expire.  This method will return a boolean to let us know
		/// whether the appointment's end date has passed.
		/// </summary> 
		public bool HasRptAppointmentExpired(int ApptID)
		{

			AdsDataReader reader = null;

			// Starts at MaxValue so a null end date, meaning the repeat never ends, is never
			// reported as expired.
			DateTime dtEndDate = DateTime.MaxValue;

			StringBuilder sqlCmd = new StringBuilder("SELECT [End Date]");
			sqlCmd.Append("FROM [OHRPT] ");
			sqlCmd.Append("where [ID] = " + ApptID.ToString());
			string sql = sqlCmd.ToString();

			AdsCommand cmd = new AdsCommand(sql, adsPracticeConnection);
 
			try
			{
				cmd.Connection.Open();			
				reader =  cmd.ExecuteReader();
				if (reader.Read())
				{
					if (!reader.IsDBNull(0))
					{
						dtEndDate = reader.GetDateTime(0);
					}
				}
				else
				{
					// A missing repeat row is reported as not expired.
					return false;
				}

				// Expired only when the end date is strictly before today; a repeat ending today
				// still counts as active.
				if (dtEndDate < DateTime.Today)
				{
					return true;
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("HasRptAppointmentExpired", e);
			}
			finally
			{
				if (reader != null)
					reader.Close();

				cmd.Connection.Close();
				cmd.Dispose();
			}
			return false;
		}
	}
}
