/*
 * Creates HL7 tables in a SQL Server database when they are missing and records the assembly's
 * major and minor version in HL7Version. Each public method builds its own SqlConnection from
 * CLoginInfo and checks for a marker table with TableExists. When the table is absent, it runs SQL
 * text from embedded resources through RunScripts in create, alter, grant order. Database errors
 * in table checks, scripts and version writes are swallowed or only logged, not thrown to the
 * caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

using HL7.Common;

namespace HL7.DataLayer.SqlServerDL
{
	public class SqlCreateTables
	{
		public SqlCreateTables()
		{
		}

		private void SetVersion(SqlConnection tempConnection)
		{
			// This creates/updates the table containing the HL7Server version
			string dbMajor = "";
			string strSQL = "";
			// Versions are compared as strings. Example: assembly 3.2 against a stored "3" and "1"
			// leads to an UPDATE, no row leads to an INSERT, and an exact match writes nothing.
			string sMajor = Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
			string sMinor = Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();
			bool bInsert = false;
			bool bUpdate = false;

			SqlDataReader sqlReader = null;

			strSQL = "select MajorVersion, MinorVersion from [HL7Version]";

			SqlCommand sqlVQuery = new SqlCommand(strSQL, tempConnection);
			try 
			{
				sqlVQuery.Connection.Open();
				sqlReader = sqlVQuery.ExecuteReader();
				if (sqlReader.Read())
				{
					dbMajor = sqlReader.GetString(0);
					string dbMinor = sqlReader.GetString(1);
					if ((dbMajor != sMajor) || (dbMinor != sMinor))
					{
						bUpdate = true;
					}
				}
				else 
				{
					bInsert = true;
				}
			}
			catch
			{}
			finally 
			{
				if (sqlReader != null)
					sqlReader.Close();
				sqlVQuery.Connection.Close();
			}

			// If the select failed, both flags stay false and the method returns without writing.
			if (bUpdate)
			{
				strSQL = "UPDATE [HL7Version] set MajorVersion='" + sMajor + "', MinorVersion='" + sMinor + "'";
			}
			else if (bInsert)
			{
				// Supplies four values positionally, the last two as empty strings.
				strSQL = "INSERT into [HL7Version] values('" + sMajor + "', '" + sMinor + "', '', '')";
			}
			else
				return;

			SqlCommand sqlVQuery2 = new SqlCommand(strSQL, tempConnection);
			try 
			{
				sqlVQuery2.Connection.Open();
				sqlVQuery2.ExecuteNonQuery();
			}
			catch
			{}
			finally 
			{
				sqlVQuery2.Connection.Close();
			}

		}

		/// <summary>
		/// Returns true only when the query yields a row, which happens when a user table with this
		/// name exists under dbo. Any error, such as a failed login, also gives false, so callers
		/// then try to create the tables.
		/// </summary>
		private bool TableExists(string TableName, SqlConnection tempConnection)
		{
			SqlDataReader reader = null;
			string strTableExists = string.Format("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[{0}]') and OBJECTPROPERTY(id, N'IsUserTable') = 1) select 1", TableName);
			bool exists = false;
			SqlCommand objMyCommand = new SqlCommand(strTableExists, tempConnection);
			try 
			{
				objMyCommand.Connection.Open();
				reader = objMyCommand.ExecuteReader();
				if (reader.Read())
				{
					exists = true;
				}       
			}
			catch (Exception)
			{
				// ignore errors
			}
			finally 
			{
				if (reader != null)
					reader.Close();
				objMyCommand.Connection.Close();
			}
			return exists;
		}

		/// <summary>
		/// Creates the messages and message data tables only when HL7Messages is missing; if
		/// HL7Messages exists, nothing here runs, even when the data table is absent.
		/// </summary>
		public void CreateHL7Tables(CLoginInfo Info)
		{
			string strUser = Info.User;
			string strPassword = Info.Pass;
			string strServer = Info.Server;
			string strCatalog = Info.Catalog;

			// The catalog is appended after "initial catalog=", so it ends the connection string.
			string strConnUPD = string.Format("packet size=4096;user id={0};password=\"{1}\";data source=\"{2}\";persist security info=True;initial catalog=", strUser, strPassword, strServer);
			strConnUPD = strConnUPD + strCatalog;
			SqlConnection tempConnection = new SqlConnection(strConnUPD);

			if (!TableExists("HL7Messages", tempConnection))
			{
				string sqlCreate =  Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.MessagesTblCreate.txt", Assembly.GetExecutingAssembly());
				string sqlAlter = Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.MessagesTblAlter.txt", Assembly.GetExecutingAssembly());
				string sqlGrant =  Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.MessagesTblGrant.txt", Assembly.GetExecutingAssembly());
				string [] createCommands = {sqlCreate, sqlAlter, sqlGrant};

				RunScripts(createCommands, tempConnection);

				sqlCreate =  Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.MessageDataTblCreate.txt", Assembly.GetExecutingAssembly());
				sqlAlter = Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.MessageDataTblAlter.txt", Assembly.GetExecutingAssembly());
				sqlGrant =  Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.MessageDataTblGrant.txt", Assembly.GetExecutingAssembly());
				string [] createCommands2 = {sqlCreate, sqlAlter, sqlGrant};

				RunScripts(createCommands2, tempConnection);

				// this references the other 2 tables and must be done last
				string sqlConstraint =  Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.MessageDataConstraint.txt", Assembly.GetExecutingAssembly());
				string [] createConstraint = {sqlConstraint};
				RunScripts(createConstraint, tempConnection);
			}
		}

		/// <summary>
		/// Runs each non-empty script as one command, opening and closing the connection for every
		/// script. A failure is logged and the loop continues, so a failed create does not stop the
		/// later alter or grant scripts.
		/// </summary>
		private void RunScripts(string [] script, SqlConnection tempConnection)
		{
			SqlCommand objMyCommand = new SqlCommand();
			foreach (string cmd in script)
			{
				if (cmd != "")	// may have empty passed in the array (from CreateHL7Tables())
				{
					try 
					{
						objMyCommand.CommandText = cmd;
						objMyCommand.Connection = tempConnection;
						objMyCommand.Connection.Open();
						objMyCommand.ExecuteNonQuery();
					}
					catch (Exception err)
					{
						HL7Logging.WriteErrorLogFile("Error running Database script: " + err.Message);
					}
					finally 
					{
						objMyCommand.Connection.Close();
					}
				}
			}
		}

		/// <summary>
		/// Creates the connections and activity tables together only when HL7Cons is missing, and
		/// the version table only when HL7Version is missing.
		/// </summary>
		public void CreateSharedHL7Tables(CLoginInfo Info)
		{
			string strUser = Info.User;
			string strPassword = Info.Pass;
			string strServer = Info.Server;
			string strCatalog = Info.Catalog;

			string strConnUPD = string.Format("packet size=4096;user id={0};password=\"{1}\";data source=\"{2}\";persist security info=True;initial catalog=", strUser, strPassword, strServer);
			strConnUPD = strConnUPD + strCatalog;
			SqlConnection tempConnection = new SqlConnection(strConnUPD);

			string sqlCreate;
			string sqlAlter;
			string sqlGrant;

			if (!TableExists("HL7Cons", tempConnection))
			{
				sqlCreate =  Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.ConnectionsTblCreate.txt", Assembly.GetExecutingAssembly());
				sqlAlter = Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.ConnectionsTblAlter.txt", Assembly.GetExecutingAssembly());
				sqlGrant =  Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.ConnectionsTblGrant.txt", Assembly.GetExecutingAssembly());
				string [] createCommands = {sqlCreate, sqlAlter, sqlGrant};
				RunScripts(createCommands, tempConnection);

				sqlCreate =  Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.ActivityTblCreate.txt", Assembly.GetExecutingAssembly());
				sqlGrant =  Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.ActivityTblGrant.txt", Assembly.GetExecutingAssembly());
				string [] createCommands2 = {sqlCreate, sqlGrant};
				RunScripts(createCommands2, tempConnection);
			}

			if (!TableExists("HL7Version", tempConnection))
			{
				sqlCreate =  Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.VersionTblCreate.txt", Assembly.GetExecutingAssembly());
				sqlGrant =  Utils.GetEmbeddedResourceString("HL7.DataLayer.SqlServerDL.Scripts.VersionTblGrant.txt", Assembly.GetExecutingAssembly());
				string [] createCommands2 = {sqlCreate, sqlGrant};
				RunScripts(createCommands2, tempConnection);
			}

			// Runs on every call, even when no tables were created, so the version row is brought
			// in line with this assembly each time.
			SetVersion(tempConnection);
		}
	}
}
