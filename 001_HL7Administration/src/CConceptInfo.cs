/*
 * Finds practice setups listed under workstation registry keys, checks each one's ini version and
 * data files, and makes sure a database entry and DSN exist for it through the native database
 * library. GetConceptPracticeInfoList reads the registry and hands a
 * workstation-to-server-directory table to GetConceptPractices. That method reads each
 * workstation's concept.ini and builds a CConceptPracticeInfo per section. Each candidate goes to
 * CheckAndCreateDSN, and only those that pass are appended to the caller's list. Each
 * CheckAndCreateDSN call starts its own native session and ends it in a finally block, so calls do
 * not depend on one another.
 */
using System;
using System.IO;
using System.Data;
using System.Data.Odbc;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections;
using Microsoft.Win32;

using HL7.Common;

namespace HL7.Administration
{
	/// <summary>
	/// Summary description for CConceptInfo.
	/// </summary>
	public class CConceptInfo
	{

		[DllImport("W3DBAV80.DLL",CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern short PvStart(
			Int32 reserved);
        
		[DllImport("W3DBAV80.DLL",CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern short PvStop(
			ref Int32 preserved);
        
		[DllImport("W3DBAV80.DLL",CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern short PvConnectServer(
			string ServerName,
			string UserName,
			string Password,
			out Int32 phConnection);

		[DllImport("W3DBAV80.DLL",CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern short PvDisconnect(
			Int32 ConnectionHandle);

		[DllImport("W3DBAV80.DLL",CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern short PvGetEngineInformation(
			Int32 ConnectionHandle,
            [Out]StringBuilder ServerClient,
			ref Int32 dbuApiVer,
			ref Int32 pMajor,
			ref Int32 pMinor,
			ref Int32 pServerClientType);
	
		[DllImport("W3DBAV80.DLL",CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern short PvGetDbNamesData(
			Int32 ConnectionHandle,
			out Int32 pCount);

		[DllImport("W3DBAV80.DLL",CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern short PvFreeDbNamesData(
			Int32 ConnectionHandle);
                
		[DllImport("W3DBAV80.DLL",CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern short PvGetDbName(
			Int32 ConnectionHandle,
			Int32 Sequence,
			out Int32 BufSize,
			[Out]StringBuilder dbName);

		[DllImport("W3DBAV80.DLL",CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern short PvListDSNs(
			Int32 ConnectionHandle,
			out Int32 pDSNListSize,
			[Out]StringBuilder pDSNList,
			char filtering);

		[DllImport("W3DBAV80.DLL",CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern short PvCreateDatabase(
			Int32 ConnectionHandle,
			string dbName,
			string dictPath,
			string dataPath,
			Int32 dbFlags);

		[DllImport("W3DBAV80.DLL",CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern short PvDropDatabase(
			Int32 ConnectionHandle,
			string dbName,
			char option);

		[DllImport("W3DBAV80.DLL",CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern short PvCreateDSN(
			Int32 ConnectionHandle,
			string dsnName,
			string dsnDesc,
			string dsnDBQ,
			Int32 openMode);

		public CConceptInfo()
		{
		}

        /// <summary>
        /// Returns true when a DSN named li.Server already exists, or once the database entry and
        /// DSN have been created. Any failing native call is logged and gives false. It first lists
        /// DSNs, then counts and scans database names, optionally drops the database, creates it if
        /// absent, and finally creates the DSN.
        /// </summary>
        private bool CheckAndCreateDSN(CConceptPracticeInfo li)
        {
            Int32 phConnect = 0;
            short result = 0;
            short dsnResult = 0;
            int Handle = 0;
            StringBuilder dsnList;
            string sList;
            string[] dsns;
            string cat;
            string srv;

            try
            {
                // A nonzero start code aborts the method, but the finally block still calls
                // PvStop.
                result = PvStart(phConnect);
                if (result != 0)
                {
                    HL7Logging.WriteErrorLogFile("Unable to Start Pervasive Session.");
                    return false;
                }

                // The same handle value, -1, is passed to every later native call; no server
                // connection is opened in this method.
                Handle = -1;
                // The DSN list is read into a 5000-character buffer, and the call reports the size
                // through dsnBuf.
                int dsnBuf = 5000;
                dsnList = new StringBuilder(dsnBuf);

                result = PvListDSNs(Handle, out dsnBuf, dsnList, (char)1);
                if (result != 0)
                {
                    HL7Logging.WriteErrorLogFile("Unable to retrieve Pervasive DSN List.");
                    return false;
                }
                // The list is split on ';' and compared exactly, case included, against li.Server.
                // For workstation "WS1" and section "Main", only an entry "WS1MainDSN" ends the
                // method early with true.
                sList = dsnList.ToString();
                dsns = sList.Split(';');
                cat = li.Workstation + li.Catalog;
                srv = li.Server;
                foreach (string dsn in dsns)
                {
                    if (dsn == srv)
                        return true;
                }

                bool dbexists = false;
                int dbs;
                dsnResult = PvGetDbNamesData(Handle, out dbs);
                if (dsnResult != 0)
                {
                    HL7Logging.WriteErrorLogFile("Unable to retrieve Pervasive Database Count.");
                    return false;
                }
                int dbBuf = 256;
                StringBuilder dbName = new StringBuilder(dbBuf);
                // Database sequence numbers run from 1 to dbs inclusive. A count of zero skips the
                // loop, leaving dbexists false, so the database is created.
                for (int i = 1; i <= dbs; i++)
                {
                    // The size is reset before each call because the previous call overwrote it
                    // through the out parameter.
                    dbBuf = 256;
                    dsnResult = PvGetDbName(Handle, i, out dbBuf, dbName);
                    if (dsnResult != 0)
                    {
                        HL7Logging.WriteErrorLogFile("Unable to retrieve Pervasive Database Name.");
                        // The name data is freed before this early return, just as it is after the
                        // loop.
                        PvFreeDbNamesData(Handle);
                        return false;
                    }
                    string dbItem = dbName.ToString();
                    // Unlike the DSN check, the database name comparison ignores case.
                    if (dbItem.ToUpper() == li.CompositeDbName.ToUpper())
                        dbexists = true;
                }
                PvFreeDbNamesData(Handle);
                // Only the exact config string "true" turns on rebuilding, which drops an existing
                // database so it is created again from the current dictionary and data paths.
                if (Utils.GetConfigString("RebuildPervasiveDb") == "true")
                {
                    if (dbexists)
                    {
                        PvDropDatabase(Handle, li.CompositeDbName, ' ');
                        dbexists = false;
                    }
                }
                if (!dbexists)
                {
                    dsnResult = PvCreateDatabase(Handle, li.CompositeDbName, li.DictPath, li.DataPath, 0);
                    if (dsnResult != 0)
                    {
                        HL7Logging.WriteErrorLogFile("Unable to create Pervasive Database reference: " + cat);
                        return false;
                    }
                }
                // This step is reached whenever the DSN was not in the list, whether the database
                // already existed or was just created.
                dsnResult = PvCreateDSN(Handle, srv, "DSN for " + cat, li.CompositeDbName, 0);
                if (dsnResult != 0)
                {
                    HL7Logging.WriteErrorLogFile("Error Code: " + dsnResult + "\r\nUnable to create DSN for Pervasive Database: " + li.Catalog);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user rather than written to the error log, and the
                // practice is treated as failed.
                HL7MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                // This runs on every exit path, including the early return true after a matching
                // DSN is found.
                PvStop(ref phConnect);
            }

            return true;
        }

		/// <summary>
		/// Appends to the caller's list without clearing it. If the workstation root key is
		/// missing, it returns with the list unchanged.
		/// </summary>
		public void GetConceptPracticeInfoList(ArrayList ConceptPractices)
		{
            Hashtable workstations = new Hashtable();
            RegistryKey workstationPaths = Registry.LocalMachine.OpenSubKey("Software\\National Data\\Concept\\WorkStation");
            if (workstationPaths == null)
                return;
            string[] worksubkeys = workstationPaths.GetSubKeyNames();
            workstationPaths.Close();
            foreach (string key in worksubkeys)
            {
                // Each subkey name is used as the workstation identifier, and its "Server Path"
                // value becomes the directory searched for concept.ini.
                RegistryKey wpaths = Registry.LocalMachine.OpenSubKey("Software\\National Data\\Concept\\WorkStation\\" + key);
                if (wpaths != null)
                {
                    string iniPath = (string)wpaths.GetValue("Server Path");
                    workstations.Add(key, iniPath);
                    wpaths.Close();
                }
            }
            GetConceptPractices(workstations, ConceptPractices);
		}

        /// <summary>
        /// Only practices that pass every check, in this order, are added to Practices: concept.ini
        /// exists, version parses and is at least 4.4, FILE.DDF exists, MSEVENT.BTR exists in the
        /// data path, and CheckAndCreateDSN succeeds. Any other practice is skipped, and most skips
        /// are logged.
        /// </summary>
        private void GetConceptPractices(Hashtable IniPaths, ArrayList Practices)
        {
            foreach (string ws in IniPaths.Keys)
            {
                string ServerDirectory = (string)IniPaths[ws];
                string filePath = ServerDirectory + "\\concept.ini";
                if (File.Exists(Path.Combine(ServerDirectory, "concept.ini")))
                {
                    HL7IniFile iniFile = new HL7IniFile(filePath);
                    ArrayList systems = iniFile.GetConceptSectionNames();
                    foreach (string section in systems)
                    {
                        CConceptPracticeInfo cp = new CConceptPracticeInfo();
                        cp.Workstation = ws;
                        cp.IniPath = filePath;
                        cp.Catalog = section;
                        // The names are derived from the workstation and section. For "WS1" and
                        // "Main", Server is "WS1MainDSN", and the database name is built from
                        // "WS1Main".
                        cp.Server = ws + section + "DSN";
                        cp.CompositeDbName = Utils.LeftTrimString(ws + section, 20);
                        cp.Version = iniFile.IniReadValue("General", "Version");
                        try
                        {
                            // The ini writes the version with a dot, whatever the culture. A
                            // version that fails to parse is skipped the same way as an old one.
                            float val = float.Parse(cp.Version, System.Globalization.CultureInfo.InvariantCulture);
                            // A version of "4.3" is skipped and "4.5" goes on. The version is read
                            // from the [General] section, so it is the same for every section of
                            // one ini file.
                            if (val < (float)4.4)
                            {
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        // The dictionary is expected in a DDF folder under the server directory,
                        // not under the data path.
                        cp.DictPath = Path.Combine(ServerDirectory, "DDF");
                        if (!File.Exists(Path.Combine(cp.DictPath, "FILE.DDF")))
                        {
                            HL7Logging.WriteErrorLogFile("Dictionary files do not exist: " + cp.DictPath);
                            continue;
                        }
                        string sysname = "System Name:" + section;
                        // Each practice's data path comes from its own "System Name:<section>"
                        // section of the ini.
                        cp.DataPath = iniFile.IniReadValue(sysname, "Data Path");
                        if (!File.Exists(Path.Combine(cp.DataPath, "MSEVENT.BTR")))
                        {
                            HL7Logging.WriteErrorLogFile("Referenced Data Share Path does not exist: " + cp.DataPath);
                            continue;
                        }
                        // A failed DSN setup only drops this practice. The remaining sections and
                        // workstations are still processed.
                        if (CheckAndCreateDSN(cp))
                        {
                            Practices.Add(cp);
                        }
                        else
                        {
                            HL7Logging.WriteErrorLogFile("Unable To Create DSN for practice: " + cp.Catalog);
                        }
                    }
                }
            }
        }
	}
}
