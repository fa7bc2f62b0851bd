/*
 * Creates any missing HL7 tables in a Pervasive database over ODBC. Each public method probes its
 * tables with a count query and loads a creation script from an embedded resource for each table
 * that is missing. It then runs those scripts in order and throws HL7DBException if any of them
 * failed. One connection object is shared by the probes and the scripts; each helper opens and
 * closes it around a single statement. Setting up the shared tables also records the assembly's
 * major and minor version in a text file.
 */
using System;
using System.Data.Odbc;
using System.Reflection;
using System.Windows.Forms;
using HL7.Common;

namespace HL7.DataLayer.PervasiveDL
{
    public class pvCreateTables
    {
                
        public pvCreateTables()
        {
    
        }
        /// <summary>
        /// Writes the executing assembly's version to HL7Version.txt under the logging startup
        /// path; version 3.2, for example, is written as "Major=3, Minor=2".
        /// </summary>
        private void SetVersion(OdbcConnection tempConnection)
        {
            string major;
            string minor;
            major = Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
            minor = Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();
            HL7Logging.WriteMessageFile(HL7Logging.StartupPath + "\\HL7Version.txt", "Major=" + major + ", Minor=" + minor);
        }

        /// <summary>
        /// Creates HL7Messages and HL7MessageData in the practice DSN when missing; HL7Trigger is
        /// the practice system's own.
        /// </summary>
        public void CreateHL7Tables(CLoginInfo Info)
        {
            OdbcConnection tempConnection = new OdbcConnection(CPervasive.OdbcConnectString(Info));
            // A table that already exists maps to an empty string, which RunScripts skips, so only
            // missing tables are created, in array order.
            string[] script = {
                TableExists("HL7Messages", tempConnection) ? "" : GetScript("MessagesTblCreate"),
                TableExists("HL7MessageData", tempConnection) ? "" : GetScript("MessageDataTblCreate")};
            if (!RunScripts(script, tempConnection))
                throw new HL7DBException("Unable to initialize HL7 practice tables.");
        }
        /// <summary>
        /// Runs each non-empty script; a failed one is logged and the rest still run. Returns false
        /// when any failed.
        /// </summary>
        private bool RunScripts(string[] script, OdbcConnection tempConnection)
        {
            bool ok = true;
            foreach (string scriptline in script)
            {
                if (scriptline == "")
                    continue;
                OdbcCommand tempCommand = new OdbcCommand(scriptline, tempConnection);
                try
                {
                    // Opening inside the try makes an unreachable DSN count as a failed script
                    // rather than an escaping exception.
                    tempConnection.Open();
                    tempCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    HL7Logging.WriteErrorLogFile("Error creating tables. " + ex.Message);
                    ok = false;
                }
                finally
                {
                    // Closing after every statement lets the next iteration reopen the same
                    // connection object, since an already open OdbcConnection cannot be opened
                    // again.
                    tempConnection.Close();
                    tempCommand.Dispose();
                }
            }
            return ok;
        }

        public void CreateSharedHL7Tables(CLoginInfo Info)
        {
            OdbcConnection tempConnection = new OdbcConnection(CPervasive.OdbcConnectString(Info));
            string[] script = {
                TableExists("HL7Cons", tempConnection) ? "" : GetScript("ConnectionsTblCreate"),
                TableExists("HL7Activity", tempConnection) ? "" : GetScript("ActivityTblCreate"),
                TableExists("HL7Version", tempConnection) ? "" : GetScript("VersionTblCreate")};
            if (!RunScripts(script, tempConnection))
                throw new HL7DBException("Unable to initialize HL7 shared tables.");
            // This runs only after every script succeeded, because a failure throws first.
            SetVersion(tempConnection);
        }

        /// <summary>
        /// A table counts as missing when a query on it fails, including when the DSN cannot open.
        /// </summary>
        private bool TableExists(string TableName, OdbcConnection tempConnection)
        {
            // Only success matters here: the count itself is discarded.
            OdbcCommand tempCommand = new OdbcCommand("SELECT COUNT(*) FROM " + TableName, tempConnection);
            try
            {
                tempConnection.Open();
                tempCommand.ExecuteScalar();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                tempConnection.Close();
                tempCommand.Dispose();
            }
        }

        private string GetScript(string Name)
        {
            // "MessagesTblCreate", for example, resolves to the resource
            // "HL7.DataLayer.PervasiveDL.Scripts.MessagesTblCreate.txt" in this assembly.
            return Utils.GetEmbeddedResourceString("HL7.DataLayer.PervasiveDL.Scripts." + Name + ".txt", Assembly.GetExecutingAssembly());
        }
    }
}
