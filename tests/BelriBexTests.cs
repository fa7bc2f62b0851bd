/*
 * Exercises the BelriBex pieces: claims and eligibility managers, initializers, configuration,
 * practice settings, key parsing, errors and file logging. The constructor sends the process-wide
 * LogToFile singleton to test.log in a new folder, and Log() reads that file back so tests can
 * check what was written. Dispose sets the static answers of ServiceApprovalService back to 0, so
 * a test that changes them leaves the next one the default answer. Tests that need databases point
 * the initializer at empty SQLite files in the same folder.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using Advantage.Data.Provider;
using BelriBex.ClaimsManagement;
using BelriBex.ClaimsManagement.Initializers;
using BelriBex.Common;
using BelriBex.Eligibility;
using BelriBex.Eligibility.Initializers;
using BelriBex.Shared.Configuration;
using BelriBex.Shared.Cryptography.Text;
using BelriBex.Shared.DataAccess;
using BelriBex.Shared.Logging;
using BelriBex.Shared.Web;
using BelriBex.Shared.Web.Services;
using Xunit;

namespace HL7.Tests
{
	/// <summary>
	/// The BelriBex library parts. One class, as the log and the approval service stand-in are
	/// shared by the whole process; errors are logged to a temporary folder.
	/// </summary>
	public class BelriBexTests : IDisposable
	{
		/// <summary>
		/// Field initializers run before the constructor body, so the folder exists when the log
		/// file is pointed at it.
		/// </summary>
		private string m_Dir = TestData.NewFolder();

		public BelriBexTests()
		{
			// Every later AddMessage that names no file goes to the singleton's current file, so
			// errors from the code under test land in test.log.
			LogToFile.Instance.LogFile = new LogFile(m_Dir, "test.log");
		}

		public void Dispose()
		{
			// Zero is the answer an initialized manager returns when nothing else is set, as the
			// first test expects.
			ServiceApprovalService.ApprovalAnswer = 0;
			ServiceApprovalService.EnrollmentAnswer = 0;
		}

		private string Log()
		{
			return File.ReadAllText(Path.Combine(m_Dir, "test.log"));
		}

		#region Managers and initializers

		[Fact]
		public void AuthenticationStatusIsTheServiceAnswerWithUnknownErrorMarkedFailed()
		{
			ClaimsManager manager = new ClaimsManager(new ClaimsManagementInitializer("Medisoft", "123456789"));
			Assert.Equal(0, manager.GetAuthenticationStatus());

			ServiceApprovalService.ApprovalAnswer = (int)ServiceApprovalStatus.STATUS_UNKNOWN_ERROR;
			// STATUS_UNKNOWN_ERROR becomes STATUS_UNKNOWN_ERROR_STATUS_FAILED for an initialized
			// manager, while one made without an initializer returns the raw answer; neither marks
			// an error.
			Assert.Equal((int)ServiceApprovalStatus.STATUS_UNKNOWN_ERROR_STATUS_FAILED, manager.GetAuthenticationStatus());
			Assert.Equal((int)ServiceApprovalStatus.STATUS_UNKNOWN_ERROR, new ClaimsManager().GetAuthenticationStatus());
			Assert.False(manager.HasError);
		}

		[Fact]
		public void EnrollmentStatusIsTheServiceAnswerAndAFailedCallIsLogged()
		{
			EligibilityInitializer init = new EligibilityInitializer("123456789");
			init.ApplicationID = "Lytec";
			ServiceApprovalService.EnrollmentAnswer = 1;
			Assert.Equal(1, new EligibilityManager(init).GetEligibilityEnrollmentStatus());

			EligibilityManager noInit = new EligibilityManager();
			// Without an initializer the call fails inside, returns -1, sets HasError and logs the
			// error with its source and exception class.
			Assert.Equal(-1, noInit.GetEligibilityEnrollmentStatus());
			Assert.True(noInit.HasError);
			Assert.Contains("[E] ", Log());
			Assert.Contains("Application Error Source: Eligibility.GetEligibilityEnrollmentStatus", Log());
			Assert.Contains("Exception class: System.NullReferenceException", Log());
		}

		[Fact]
		public void InitializersNeedAnApplicationIdAndEligibilityATaxId()
		{
			// A blank application ID is invalid even when padded with spaces; claims management
			// accepts an empty tax ID.
			Assert.False(new ClaimsManagementInitializer(" ", "123456789").IsValid());
			Assert.True(new ClaimsManagementInitializer("Medisoft", "").IsValid());

			EligibilityInitializer init = new EligibilityInitializer("");
			init.ApplicationID = "Medisoft";
			Assert.False(init.IsValid());
			init.PracticeTaxId = "123456789";
			Assert.True(init.IsValid());
			// A null tax ID fails like an empty one and also sets HasError.
			init.PracticeTaxId = null;
			Assert.False(init.IsValid());
			Assert.True(init.HasError);
		}

		[Fact]
		public void ConnectionStringsAreCheckedByOpeningTheProvidersDatabase()
		{
			ClaimsManagementInitializer init = new ClaimsManagementInitializer("Medisoft", "123456789");
			Assert.False(init.ValidateDBConnectionStrings());
			// Each missing string adds its own sentence ending in ". ", so both missing gives two
			// sentences.
			Assert.Equal("No Practice DB ConnectionString. No Shared DB ConnectionString. ", init.Error.ErrorMessage);

			init.PracticeDBConnectionString = "Data Source=" + TestData.SqliteFile(Path.Combine(m_Dir, "practice.db"), "");
			init.SharedDBConnectionString = "Data Source=" + TestData.SqliteFile(Path.Combine(m_Dir, "shared.db"), "");
			Assert.True(init.ValidateDBConnectionStrings());

			// Opening a missing file fails; the message turns generic and the provider's
			// AdsException is kept in Error.Exception.
			init.SharedDBConnectionString = "Data Source=" + Path.Combine(m_Dir, "missing.db");
			Assert.False(init.ValidateDBConnectionStrings());
			Assert.Equal("Exception Occurred validating Connection Strings. ", init.Error.ErrorMessage);
			Assert.IsType<AdsException>(init.Error.Exception);
		}

		[Fact]
		public void ProviderFollowsApplicationIdAndGivesItsDatabaseUnopened()
		{
			BelriBexInitializer init = new BelriBexInitializer();
			init.ApplicationID = "MEDISOFT";
			// Application IDs match ignoring case, and any other ID maps to
			// DatabaseProvider.other.
			Assert.Equal(DatabaseProvider.Medisoft, init.GetDatabaseProvider());
			init.ApplicationID = "lytec";
			Assert.Equal(DatabaseProvider.Lytec, init.GetDatabaseProvider());
			init.ApplicationID = "NonPOMIS";
			Assert.Equal(DatabaseProvider.other, init.GetDatabaseProvider());

			string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			init.ApplicationID = "Lytec";
			init.ApplicationVersion = "10.5000.123";
			// The directory is common application data, the application ID and the version joined
			// by backslashes; an empty version leaves the trailing backslash.
			Assert.Equal(common + "\\Lytec\\10.5000.123", init.ApplicationDataDirectory);
			init.ApplicationVersion = "";
			Assert.Equal(common + "\\Lytec\\", init.ApplicationDataDirectory);

			// Medisoft gets an AdsConnection that comes back closed; Lytec and other providers get
			// ODBC connections.
			System.Data.IDbConnection ads = DataAccessTasks.CreateDbConnection("Data Source=x.db", DatabaseProvider.Medisoft);
			Assert.IsType<AdsConnection>(ads);
			Assert.Equal(System.Data.ConnectionState.Closed, ads.State);
			Assert.IsType<OdbcConnection>(DataAccessTasks.CreateDbConnection("DSN=Lytec", DatabaseProvider.Lytec));
			Assert.IsType<OdbcConnection>(DataAccessTasks.CreateDbConnection("DSN=Other", DatabaseProvider.other));
		}

		#endregion

		#region Configuration and cryptography

		[Fact]
		public void ConfigurationLookupIgnoresCaseAndSpacesAndGivesEmptyWhenMissing()
		{
			BelriBexConfiguration config = new BelriBexConfiguration();
			// Type and key match ignoring case and surrounding spaces, so the second call
			// overwrites the first and one configuration type exists.
			config.SetConfigurationValue("PracticeSettings", "ReceiverIDSetting", "1~0~0");
			config.SetConfigurationValue("practicesettings", "RECEIVERIDSETTING", "2~0~0");
			Assert.Equal("2~0~0", config.GetConfigurationValue(" PRACTICESETTINGS ", " ReceiverIdSetting "));
			Assert.Equal(1, config.ConfigurationTypeCount);
			Assert.Equal("", config.GetConfigurationValue("PracticeSettings", "MetroClientIDSetting"));
			Assert.Equal("", config.GetConfigurationValue("Other", "ReceiverIDSetting"));
		}

		[Fact]
		public void PracticeSettingsAreFoundByIdContextAndSubValue()
		{
			BelriBexConfiguration config = new BelriBexConfiguration();
			// Each value is ID~context~sub-value; the empty middle of "1~~0" stands for a null
			// context, matching Setting(1, null, 0, ...).
			config.SetConfigurationValue("PracticeSettings", "MetroClientIDSetting", "1~~0");
			config.SetConfigurationValue("PracticeSettings", "ReceiverIDSetting", "2~3~4");
			config.SetConfigurationValue("PracticeSettings", "CryptographyKeySetting", "9~0~0");
			PracticeSettings settings = new PracticeSettings(config);
			settings.RefreshValues();
			// Before any setting is added, ReceiverID reads -1.
			Assert.Equal(-1, settings.ReceiverID);

			settings.AddPracticeSetting(Setting(1, null, 0, "MC000042"));
			settings.AddPracticeSetting(Setting(2, 3, 4, "7"));
			settings.AddPracticeSetting(Setting(9, 0, 0, "5"));
			// A second setting with the same ID, context and sub-value is refused with
			// ArgumentException.
			Assert.Throws<ArgumentException>(() => settings.AddPracticeSetting(Setting(2, 3, 4, "8")));
			settings.RefreshValues();
			Assert.Equal("MC000042", settings.MetroClientID);
			Assert.Equal(7, settings.ReceiverID);

			// Removal matches on ID, context and sub-value alone. Once the setting named by
			// CryptographyKeySetting is gone, RefreshValues throws KeyNotFoundException.
			settings.RemovePracticeSetting(Setting(9, 0, 0, ""));
			Assert.Throws<KeyNotFoundException>(() => settings.RefreshValues());
		}

		private static PracticeSetting Setting(int id, int? context, int subValue, string value)
		{
			PracticeSetting s = new PracticeSetting();
			s.SettingID = id;
			s.Context = context;
			s.SubValue = subValue;
			s.Value = value;
			return s;
		}

		[Fact]
		public void ObreNixKeyIsTheDecryptedNumberOrNoneAndAnInvalidKeyFails()
		{
			// A numeric key string gives that number, an empty or absent one gives -1, and
			// anything non-numeric throws FormatException with a fixed message.
			Assert.Equal(42, new ObreNixTextCryptographyStrategy("42").CryptographyKey);
			Assert.Equal(-1, new ObreNixTextCryptographyStrategy("").CryptographyKey);
			Assert.Equal(-1, new ObreNixTextCryptographyStrategy().CryptographyKey);
			FormatException e = Assert.Throws<FormatException>(() => new ObreNixTextCryptographyStrategy("4x2"));
			Assert.Equal("Encryption key was invalid", e.Message);
		}

		[Fact]
		public void ServerDirectHostNameIsTheUrlsHost()
		{
			Practice practice = new Practice();
			practice.ServerDirectUrl = "https://direct.example.com/claims/submit";
			Assert.Equal("direct.example.com", practice.ServerDirectHostName);
			practice.ServerDirectUrl = "direct.example.com";
			// Without a scheme the text is not an absolute URL, so the host name is empty.
			Assert.Equal("", practice.ServerDirectHostName);
		}

		#endregion

		#region Errors and logging

		[Fact]
		public void ExceptionMessageEndsWithTheInnerExceptionsMessage()
		{
			Exception e = new InvalidOperationException("outer", new IOException("inner"));
			// The expected text is the outer message, an empty part between two " - " separators,
			// then the inner message; a default error gives "".
			Assert.Equal("outer -  - inner", new BelriBexError("m", "1", "s", e).ExceptionMessage);
			Assert.Equal("", new BelriBexError().ExceptionMessage);
		}

		[Fact]
		public void LogFileIsNamedFromSettingsOrAGuidAndEntriesAreAppended()
		{
			LogFile defaults = new LogFile();
			// With no settings the file sits in common application data under a GUID name, and
			// each new LogFile gets a different GUID.
			Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), defaults.FilePath);
			Assert.Matches("^[0-9a-f-]{36}\\.log$", defaults.FileName);
			Assert.NotEqual(defaults.FileName, new LogFile(m_Dir).FileName);

			LogFile file = new LogFile(m_Dir, "app.log");
			// Passing a file makes it the singleton's current file, so the two following calls
			// without one append to app.log too.
			LogToFile.Instance.AddMessage(new LogMessage("first", MessageType.Warning), file);
			LogToFile.Instance.AddMessage(new LogMessage(""));
			LogToFile.Instance.AddMessage(new LogMessage("second"));
			string[] lines = File.ReadAllLines(Path.Combine(m_Dir, "app.log"));
			Assert.Equal(4, lines.Length);
			Assert.EndsWith(": [W] first", lines[0]);
			Assert.Equal("", lines[1]);
			// Entries carry [W] for a warning and [I] by default, while an empty message writes an
			// empty line.
			Assert.EndsWith(": [I] second", lines[2]);
		}

		[Fact]
		public void TwoThreadsLoggingToTheirOwnFilesEachWriteOnlyTheirOwn()
		{
			string[] names = { "a.log", "b.log" };
			System.Threading.Thread[] threads = new System.Threading.Thread[2];
			for (int i = 0; i < 2; i++)
			{
				LogFile file = new LogFile(m_Dir, names[i]);
				string text = names[i];
				threads[i] = new System.Threading.Thread(() =>
				{
					// Each thread writes 1000 entries through the shared singleton to its own
					// file; every line read back must be empty or carry that file's own name.
					for (int j = 0; j < 1000; j++)
						LogToFile.Instance.AddMessage(new LogMessage(text), file);
				});
			}
			foreach (System.Threading.Thread t in threads)
				t.Start();
			foreach (System.Threading.Thread t in threads)
				t.Join();
			foreach (string name in names)
				Assert.All(File.ReadAllLines(Path.Combine(m_Dir, name)), line => Assert.True(line == "" || line.EndsWith("[I] " + name)));
		}

		#endregion
	}
}
