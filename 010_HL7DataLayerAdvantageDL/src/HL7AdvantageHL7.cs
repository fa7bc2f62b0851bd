/*
 * Checks which HL7 Advantage tables exist and creates the missing ones from embedded scripts.
 * CreateHL7Tables and CreateSharedHL7Tables each open a connection to list table names and close
 * it, then, for each absent table, delete any leftover file beside the data source and run its
 * create script through RunScripts. RunScripts reopens and closes that same connection for each
 * statement. CreateHL7Tables needs HL7Trigger to be listed already, and CreateSharedHL7Tables ends
 * by storing the assembly's major and minor version through SetVersion.
 */
using System;
using System.Data;
using HL7.Common;
using Advantage.Data.Provider;
using System.Reflection;
using System.IO;

namespace HL7.DataLayer.AdvantageDL
{
	/// <summary>
	/// Plain holder of case data with public fields, preset to "" for strings, -1 for CaseNumber
	/// and DateTime.MinValue for dates until they are assigned.
	/// </summary>
	internal class CPatientCase
	{
		public CPatientCase()
		{
		}

		public string ChartNumber                   = "";
		public int CaseNumber                       = -1;
		public string Guarantor                     = "";
		public string InsuranceCarrier1             = "";
		public string InsuranceCarrier2             = "";
		public string InsuranceCarrier3             = "";
		public string PolicyNumber1                 = "";
		public string PolicyNumber2                 = "";
		public string PolicyNumber3                 = "";
		public DateTime DateModified                = DateTime.MinValue;
		/// <summary>
		/// The numbered fields come in groups, so suffix 1, 2 or 3 links a carrier, policy number,
		/// start and end date and group number.
		/// </summary>
		public DateTime PolicyNumber1StartDate      = DateTime.MinValue;
		public DateTime PolicyNumber2StartDate		 = DateTime.MinValue;
		public DateTime PolicyNumber3StartDate		 = DateTime.MinValue;
		public DateTime PolicyNumber1EndDate        = DateTime.MinValue;
		public DateTime PolicyNumber2EndDate        = DateTime.MinValue;
		public DateTime PolicyNumber3EndDate        = DateTime.MinValue;
		public string GroupNumber1                  = "";
		public string GroupNumber2                  = "";
		public string GroupNumber3                  = "";
		public string ReferringProvider             = "";
		public string AssignedProvider              = "";
	}

	/// <summary>
	/// AdsCreateTables - Functions for creating the message, message data and shared tables
	/// </summary>
	public class AdsCreateTables
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public AdsCreateTables()
		{}

		/// <summary>
		/// Creates the message and message data tables.  The trigger table must already exist.
		/// </summary>
		/// <param name="Info">Login info containing server, catalog, user and password info.</param>
		public void CreateHL7Tables(CLoginInfo Info)
		{
			string strUser = Info.User;
			string strPassword = Info.Pass;
			string strServer = Info.Server;
			string strServerType = Info.ServerType;

			bool boolTriggersTableMissing = true;
			bool boolMessagesTableMissing = true;
			bool boolMessageDataTableMissing = true;

			// TableType = ADT selects the .adt table format, which is the extension the
			// leftover-file checks below look for.
			string strConn = "Data Source = \"" + strServer + "\"" + "; User ID = \"" + strUser  + "\"" + "; Password = \"" + strPassword + "\"" + "; TableType = ADT" + "; ServerType = " + strServerType;
			AdsConnection tempConnection = new AdsConnection(strConn);		

			
			try
			{
				tempConnection.Open();
			
				// Names are compared with ==, which is case-sensitive, so a table listed as
				// "hl7messages" would count as missing and be created again.
				string[] strTableNames = tempConnection.GetTableNames();
				foreach (string strName in strTableNames)
				{
					// A flag stays true while its table is absent and is set false once the
					// name is found, so true means "create".
					if (strName == "HL7Trigger")
						boolTriggersTableMissing = false;
					if (strName == "HL7Messages")
						boolMessagesTableMissing = false;
					if (strName == "HL7MessageData")
						boolMessageDataTableMissing = false;
				}
			}
			catch (Exception e)
			{
				// Any failure to open or list tables is wrapped with the method name and stops
				// setup before anything is created.
				throw new HL7DBException("CreateHL7Tables", e);
			}
			finally
			{
				// The connection is closed here and reused closed by RunScripts, which opens it
				// again for each statement.
				tempConnection.Close();
			}

			try
			{
				#region if (boolTriggersTableMissing)
				// This throw happens inside the try, so the caller gets the outer wrapper, whose
				// text ends with "Trigger table does not exist."
				if (boolTriggersTableMissing)
					throw new HL7DBException("Trigger table does not exist.");
				#endregion

				#region Messages table script
				string strMessagesTbl;
				if (boolMessagesTableMissing)
				{
					// Info.Server is treated as a file path and its directory is used, so
					// "C:\Data\x.add" gives "C:\Data\HL7Messages.adt". A bare folder "C:\Data"
					// would give "C:\HL7Messages.adt". A file with this name that is not listed as
					// a table is deleted before the create script runs.
					string strPath = System.IO.Path.GetDirectoryName(Info.Server) + "\\HL7Messages.adt";
					FileInfo fi = new FileInfo(strPath);
					if(fi.Exists)
						File.Delete(strPath);

					// The resource name must match the embedded script's namespace path exactly,
					// or no script text is returned for the create.
					strMessagesTbl = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.MessagesTblCreate.txt", Assembly.GetExecutingAssembly());
					
					string[] strMessagesScript = {strMessagesTbl};
					RunScripts(strMessagesScript, tempConnection);

					// Index creation errors are swallowed so an existing or failed index does not
					// abort setup.
					try
					{
						// Both index tags go into the same HL7Messages.adi file, ID first and then
						// STATUS. Because they share one try, a failure on ID also skips STATUS.
						string strMessageIndexScript = @"EXECUTE PROCEDURE sp_CreateIndex('HL7Messages', 'HL7Messages.adi', 'ID', 'ID', '', 3, 512 );";
						string[] strMessagesIndexScript = {strMessageIndexScript};
						RunScripts(strMessagesIndexScript, tempConnection);
						strMessageIndexScript = @"EXECUTE PROCEDURE sp_CreateIndex('HL7Messages', 'HL7Messages.adi', 'STATUS', 'Status', '', 2, 512 );";
						strMessagesIndexScript = new string[]{strMessageIndexScript};
						RunScripts(strMessagesIndexScript, tempConnection);
					}
					catch(Exception){}
				}

				#endregion

				#region Message data table script

				string strMessageData;
				if (boolMessageDataTableMissing)
				{
					string strPath = System.IO.Path.GetDirectoryName(Info.Server) + "\\HL7MessageData.adt";
					FileInfo fi = new FileInfo(strPath);
					if(fi.Exists)
						File.Delete(strPath);

					// The message data table clears both its .adt and .adm files, while the
					// messages table clears only its .adt.
					strPath = System.IO.Path.GetDirectoryName(Info.Server) + "\\HL7MessageData.adm";
					fi = new FileInfo(strPath);
					if(fi.Exists)
						File.Delete(strPath);

					strMessageData = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.MessageDataTblCreate.txt", Assembly.GetExecutingAssembly());
					string[] strMessageDataScript = {strMessageData};
					RunScripts(strMessageDataScript, tempConnection);
				}

				#endregion
			}
			catch (Exception e)
			{
				// Only the inner exception's message text is carried into the new exception.
				// RunScripts has already written the error to the log file.
				throw new HL7DBException("Unable to initialize HL7 practice tables.  Error: " + e.Message);
			}
			
		}
		/// <summary>
		/// Runs each non-empty statement on its own open/close cycle. A failing statement is logged
		/// and thrown, so callers see the create error.
		/// </summary>
		private void RunScripts(string[] script, AdsConnection tempConnection)
		{
			// Empty strings in the array are skipped, so a script list may hold blank entries.
			AdsCommand tempCommand = new AdsCommand();
			foreach(string scriptline in script)
			{
				if(scriptline != "")
				{
					try
					{
						tempCommand.CommandText = scriptline;
						tempCommand.Connection = tempConnection;
						// The connection must be closed on entry. It is closed again in finally
						// after each statement, so several scripts can run one after another on
						// the same connection.
						tempCommand.Connection.Open();
						tempCommand.ExecuteNonQuery();
					}
					catch(Exception ex)
					{
						// The error is logged before the throw, so it is recorded even when the
						// caller catches the exception.
						HL7Logging.WriteErrorLogFile("Error creating tables. " + ex.Message);
						throw new HL7DBException("Error creating tables. " + ex.Message, ex);
					}
					finally
					{
						tempCommand.Connection.Close();
						tempCommand.Dispose();
					}
				}
			}
		}
		/// <summary>
		/// CreateSharedHL7Tables - Creates the shared Connection, Activity and Version tables in the Public
		/// folder on a multi-user (Advantage Database Server) network.  No changes should be made to these
		/// tables.
		/// </summary>
		/// <param name="Info">Network information Server (local directory or location of ADS Server), 
		/// catalog (not used), user and password.</param>
		public void CreateSharedHL7Tables(CLoginInfo Info)
		{
			string strUser = Info.User;
			string strPassword = Info.Pass;
			string strServer = Info.Server;
			string strServerType = Info.ServerType;

			bool boolConnectionTableMissing = true;
			bool boolActivityTableMissing = true;
			bool boolVersionTableMissing = true;

			// Unlike CreateHL7Tables, the data source is inserted here without quotes.
			string strConn = "Data Source = {0}; " + "User ID = \"{1}\"; " + "Password = \"{2}\"; " + "TableType = ADT; " + "ServerType = {3}";
			string connString = String.Format(strConn, strServer, strUser, strPassword, strServerType);
			AdsConnection tempConnection = new AdsConnection(connString);
			
			try
			{
				tempConnection.Open();
			
				string[] strTableNames = tempConnection.GetTableNames();
				foreach (string strName in strTableNames)
				{
					if (strName == "HL7Cons")
						boolConnectionTableMissing = false;
					if (strName == "HL7Activity")
						boolActivityTableMissing = false;
					if (strName == "HL7Version")
						boolVersionTableMissing = false;
				}
			}
			catch (Exception e)
			{
				// A failure while probing stops shared setup before any table is created or any
				// version is written.
				throw new HL7DBException("CreateSharedHL7Tables", e);
			}
			finally
			{
				tempConnection.Close();
			}

			#region Initial Create of shared Tables
			// Same flags as above: true means the table was not listed and must be
			// created.
			string strConnectionsTable;
			// There is no try around these creates, so an exception from RunScripts leaves the
			// method directly and the later tables and SetVersion are skipped.
			if (boolConnectionTableMissing)
			{
				string strPath = System.IO.Path.GetDirectoryName(Info.Server) + "\\HL7Cons.adt";
				FileInfo fi = new FileInfo(strPath);
				if(fi.Exists)
					File.Delete(strPath);
			
				strConnectionsTable = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.ConnectionsTblCreate.txt", Assembly.GetExecutingAssembly());

				string[] strConnectionsScript = {strConnectionsTable};
				RunScripts(strConnectionsScript, tempConnection);
			}
			#endregion
			#region Initial create of Audit Table

			string strActivityTable;
			if (boolActivityTableMissing)
			{
				string strPath = System.IO.Path.GetDirectoryName(Info.Server) + "\\HL7Activity.adt";
				FileInfo fi = new FileInfo(strPath);
				if(fi.Exists)
					File.Delete(strPath);

				strActivityTable = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.ActivityTblCreate.txt", Assembly.GetExecutingAssembly());
				string[] strActivityScript = {strActivityTable};
				RunScripts(strActivityScript, tempConnection);
			}
			#endregion
			#region Initial create of Version table

			string strVersionTable;
			if (boolVersionTableMissing)
			{
				string strPath = System.IO.Path.GetDirectoryName(Info.Server) + "\\HL7Version.adt";
				FileInfo fi = new FileInfo(strPath);
				if(fi.Exists)
					File.Delete(strPath);

				strVersionTable = Utils.GetEmbeddedResourceString("HL7.DataLayer.AdvantageDL.Scripts.VersionTblCreate.txt", Assembly.GetExecutingAssembly());
				string[] strVersionScript = {strVersionTable};
				RunScripts(strVersionScript, tempConnection);
			}
			#endregion
			
			// SetVersion runs even when all three tables already existed, so the stored version
			// follows the assembly on every call.
			SetVersion(tempConnection);

		}

		private void SetVersion(AdsConnection tempConnection)
		{
			// Version parts are compared as strings, so assembly 2.5 gives "2" and "5", and these
			// are matched against the stored text columns.
			string strMajor = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
			string strMinor = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();
			bool bInsert = false;
			bool bUpdate = false;
			AdsDataReader reader = null;
			string strSQL = "select MajorVersion, MinorVersion from [HL7Version]";
			AdsCommand myCommand = new AdsCommand(strSQL, tempConnection);
			// Any error while reading, such as a missing table, is swallowed and leaves both flags
			// false, so the method returns without writing.
			try
			{
				myCommand.Connection.Open();
				reader = myCommand.ExecuteReader();
				// Only the first row is read. If any row exists, insert is not chosen, and a
				// mismatch there leads to an update.
				if (reader.Read())
				{
					string strMajorVersion = reader.GetString(0);
					string strMinorVersion = reader.GetString(1);

					if (strMajorVersion != strMajor || strMinorVersion != strMinor)
					{	// no match.  Need to update
						bUpdate = true;
					}
				}
				else
					bInsert = true;
			}
			catch(Exception){}
			finally
			{
				if (reader != null)
					reader.Close();
				myCommand.Connection.Close();
			}

			string strVersionQuery;
			if (bUpdate)
				strVersionQuery = "UPDATE [HL7Version] set MajorVersion='" + strMajor + "', MinorVersion='" + strMinor + "'";
			else if (bInsert)
				strVersionQuery = "INSERT into [HL7Version] values('" + strMajor + "', '" + strMinor + "', '', '')";
			else
				return;

			AdsCommand cmd = new AdsCommand(strVersionQuery, tempConnection);
			// Errors while writing are also ignored, so a failed update leaves the old version
			// stored without any sign of it.
			try
			{
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
			}
			catch(Exception){}
			finally
			{
				cmd.Connection.Close();
			}
		}
	}
}
