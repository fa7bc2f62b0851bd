// An application calling the BelriBex library: claims and eligibility status from the approval
// service, the database connection check, practice settings and a logged error.
// Usage: BelriBexExample.exe FOLDER, FOLDER made by stubs/practice/setup-advantage.sh.
using System;
using System.IO;
using BelriBex.ClaimsManagement;
using BelriBex.ClaimsManagement.Initializers;
using BelriBex.Eligibility;
using BelriBex.Eligibility.Initializers;
using BelriBex.Shared.Configuration;
using BelriBex.Shared.Logging;

namespace BelriBexExample
{
	class Program
	{
		/// <summary>
		/// Returns 1 unless exactly one argument is given, and 0 at the end. Nothing is wrapped in
		/// try, so any exception ends the run.
		/// </summary>
		static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: BelriBexExample.exe FOLDER (made by stubs/practice/setup-advantage.sh)");
				return 1;
			}
			// Made absolute so that the log folder and both Data Source paths point into FOLDER
			// whatever the working directory.
			string folder = Path.GetFullPath(args[0]);
			// The log file's name comes from BelriBexExample.exe.config.
			LogToFile.Instance.LogFile = new LogFile(folder);

			// The same two values are given to the eligibility initializer below: one as a
			// constructor argument and one as ApplicationID.
			ClaimsManagementInitializer claimsInit = new ClaimsManagementInitializer("Medisoft", "123456789");
			claimsInit.PracticeDBConnectionString = "Data Source=" + Path.Combine(folder, "practice.db");
			claimsInit.SharedDBConnectionString = "Data Source=" + Path.Combine(folder, "shared.db");
			Console.WriteLine("ClaimsManagementInitializer.IsValid: " + claimsInit.IsValid());
			Console.WriteLine("ClaimsManager.GetAuthenticationStatus: " + new ClaimsManager(claimsInit).GetAuthenticationStatus());

			EligibilityInitializer eligibilityInit = new EligibilityInitializer("123456789");
			eligibilityInit.ApplicationID = "Medisoft";
			Console.WriteLine("EligibilityManager.GetEligibilityEnrollmentStatus: " + new EligibilityManager(eligibilityInit).GetEligibilityEnrollmentStatus());

			// First runs on the initializer that has both connection strings, then on a second one
			// that has neither, whose Error.ErrorMessage is printed.
			Console.WriteLine("ValidateDBConnectionStrings (Medisoft stand-in): " + claimsInit.ValidateDBConnectionStrings());
			ClaimsManagementInitializer noDatabase = new ClaimsManagementInitializer("Medisoft", "123456789");
			Console.WriteLine("ValidateDBConnectionStrings (empty): " + noDatabase.ValidateDBConnectionStrings() + ", " + noDatabase.Error.ErrorMessage);

			BelriBexConfiguration configuration = new BelriBexConfiguration();
			// The leading number of each value equals a SettingID passed to Setting below: 101,
			// 102 and 103 in order.
			configuration.SetConfigurationValue("PracticeSettings", "MetroClientIDSetting", "101~0~0");
			configuration.SetConfigurationValue("PracticeSettings", "ReceiverIDSetting", "102~0~0");
			configuration.SetConfigurationValue("PracticeSettings", "CryptographyKeySetting", "103~0~0");
			PracticeSettings settings = new PracticeSettings(configuration);
			settings.AddPracticeSetting(Setting(101, "MC000042"));
			settings.AddPracticeSetting(Setting(102, "7"));
			settings.AddPracticeSetting(Setting(103, "5"));
			// Runs after all three settings are added; the properties are read only after it.
			settings.RefreshValues();
			Console.WriteLine("PracticeSettings.MetroClientID: " + settings.MetroClientID + ", ReceiverID: " + settings.ReceiverID);

			// Without an initializer the eligibility call fails; the error goes to the log file.
			EligibilityManager noInitializer = new EligibilityManager();
			// The returned status is ignored. Only Error and the log file are inspected.
			noInitializer.GetEligibilityEnrollmentStatus();
			// Named as LogToFile names it; MONO_IOMAP=all makes the backslash a folder separator.
			string logPath = LogToFile.Instance.LogFile.FilePath + "\\" + LogToFile.Instance.LogFile.FileName;
			string log = File.ReadAllText(logPath);
			Console.WriteLine("Logged error: " + noInitializer.Error.ErrorMessage + ", in " + logPath + ":");
			// Prints from the last [E] to the end, which is the newest error entry. With no [E],
			// LastIndexOf gives -1 and Substring throws.
			Console.WriteLine(log.Substring(log.LastIndexOf("[E]")).Trim());
			return 0;
		}

		private static PracticeSetting Setting(int id, string value)
		{
			PracticeSetting setting = new PracticeSetting();
			setting.SettingID = id;
			setting.Value = value;
			return setting;
		}
	}
}
