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
        /// The connection is not used; the version goes to a file, not the database.
        /// </summary>
        private void SetVersion(OdbcConnection tempConnection)
        {
            string major;
            string minor;
            int version = Assembly.GetExecutingAssembly().GetName().Version.Major;
            major = version.ToString();
            minor = Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();
            HL7Logging.WriteMessageFile(HL7Logging.StartupPath + "\\HL7Version.txt", "Major=" + major + ", Minor=" + minor);
        }

        public void CreateHL7Tables(CLoginInfo Info)
        {
        }
        /// <summary>
        /// Always returns true; callers cannot detect a failed script.
        /// </summary>
        private bool RunScripts(string[] script, OdbcConnection tempConnection)
        {
            return true;
        }

        public void CreateSharedHL7Tables(CLoginInfo Info)
        {
        }
    }
}
