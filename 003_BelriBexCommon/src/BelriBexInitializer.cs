using System;

namespace BelriBex.Common
{
	/// <summary>
	/// Summary description for BelriBexInitializer.
	/// 
	/// We need to be able to represent the enum for our ApplicationID in a consistent way between languages, so the ApplicationID
	///		is defined as a string.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("F338FB35-54E1-425a-A11A-F845C8FABD74")]
	[System.Runtime.InteropServices.ProgId("BelriBex.Common.BelriBexInitializer")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class BelriBexInitializer : IBelriBexInitializer, IBelriBexErrorable
	{
		protected string _moduleName;
		protected string _methodName;
		protected string _codeSource;
		protected string _applicationID;
		protected string _practiceID;
		protected string _userName;
		protected string _sharedDBConnectionString;
		protected string _practiceDBConnectionString;
		protected string _serialNumber;
		protected string _buildPhase;
		protected BelriBexError _belriBexError;
		protected string _applicationVersion;
        protected string _validationErrorMessage;
		#region constructor - BelriBexInitializer

		/// <summary>
		/// Constructor
		/// </summary>
		public BelriBexInitializer()
		{
			// SetCodeSource reads ModuleName, so subclasses that set ModuleName should do it
			// before setting MethodName, or the code source keeps this default prefix.
			_moduleName = "BelriBexInitializer";
			// Every string starts empty rather than null, because later code calls ToLower, Equals
			// and IndexOf on these fields without a null check.
			_methodName = String.Empty;
			_applicationID = String.Empty;
			_practiceID = String.Empty;
			_userName = String.Empty;
			_sharedDBConnectionString = String.Empty;
			_practiceDBConnectionString = String.Empty;
			_serialNumber = String.Empty;
			_buildPhase = String.Empty;
			_belriBexError = null;
			_applicationVersion = String.Empty;
            _validationErrorMessage = String.Empty;
		}

		#endregion
		#region IBelriBexInitializer Members

        /// <summary>
        /// Corresponds to the identity of the calling Application.
        /// </summary>
        public string ApplicationID 
		{
			get
			{
				return _applicationID;
			}

			set
			{
				_applicationID = value;
			}
		}

		/// <summary>
		/// The Practice Id of the practice/customer whose data we are collecting/processing.
		/// </summary>
		public string PracticeID 
		{
			get
			{
				return _practiceID;
			}

			set
			{
				_practiceID = value;
			}

		}

        /// <summary>
        /// The username to be used in processing
        /// </summary>
        public string UserName 
		{
			get
			{
				return _userName;
			}

			set
			{
				_userName = value;
			}
		}

		/// <summary>
		/// The ConnectionString to the Shared DB 
		/// </summary>
		public string SharedDBConnectionString 
		{
			get
			{
				return _sharedDBConnectionString;
			}

			set
			{
				_sharedDBConnectionString = value;
			}
		}

		/// <summary>
		/// The ConnectionString to the Practice DB
		/// </summary>
		public string PracticeDBConnectionString 
		{
			get
			{
				return _practiceDBConnectionString;
			}

			set
			{
				_practiceDBConnectionString = value;
			}
		}
		
        /// <summary>
		/// The License Key that determines which BelriBex modules are active
        /// for a particular install of BelriBex.
		/// </summary>
		public string SerialNumber 
		{
			get
			{
				return _serialNumber;
			}

			set
			{
				_serialNumber = value;
			}
		}

        /// <summary>
        /// Reserved for future use.
        /// </summary>
        public string BuildPhase
        {
            get
            {
                return _buildPhase;
            }

            set
            {
                _buildPhase = value;
            }
        }

        /// <summary>
        /// Verifies the parameters of this invocation; the base implementation always succeeds.
        /// </summary>
		public  virtual Boolean IsValid()
		{
			// Subclasses override this to check their own parameters. The base class has no
			// required field, so it accepts any state.
			return true;
		}
		
		public  BelriBexError Error
		{
			get
			{
				return _belriBexError; 
			}
		}

		public  void ClearError()
		{
			_belriBexError = null;
		}

		public  Boolean HasError
		{
			get
			{
				// An error object exists exactly when HandleException has run since the last
				// ClearError, whatever its message holds.
				Boolean hasError = false;
				if(_belriBexError != null)
				{
					hasError = true;
				}
				return hasError;
			}
		}

		/// <summary>
		/// This is hidden from COM, so only .NET callers can read or set it.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]	
        public string ValidationErrorMessage
        {
            get
            {
                return _validationErrorMessage;
            }

            set
            {
                _validationErrorMessage = value;
            }
        }
		
		[System.Runtime.InteropServices.ComVisible(false)]	
		public virtual void CopyTo(ref IBelriBexInitializer init)
		{
			// Only the eight interface settings are copied. Error state, ValidationErrorMessage
			// and the module and method names stay with each object.
			init.ApplicationID = ApplicationID;
			init.ApplicationVersion = ApplicationVersion;
			init.BuildPhase = BuildPhase;
			init.PracticeDBConnectionString = PracticeDBConnectionString;
			init.PracticeID = PracticeID;
			init.SerialNumber = SerialNumber;
			init.SharedDBConnectionString = SharedDBConnectionString;
			init.UserName = UserName;
		}

        /// <summary>
        /// This method is called to determine whether or not both the shared and practice DBConneections open up
        /// successfully.
        /// </summary>
        /// <returns>returns true if the connection strings open; false if they don't.</returns>
		public Boolean ValidateDBConnectionStrings()
		{
			Boolean valid = true;
			System.Text.StringBuilder errorMessages = new System.Text.StringBuilder();
			// Equals throws on a null connection string, so callers must set empty rather than
			// null. An empty string is reported as missing and never opened.
			Boolean noPracticeDBConnection = PracticeDBConnectionString.Equals(String.Empty);
			Boolean noSharedDBConnection = SharedDBConnectionString.Equals(String.Empty);

			try
			{
				if (!noPracticeDBConnection)
				{
					// Setup the connection object; it is disposed on every path.
					using (System.Data.IDbConnection practiceDBConnection = 
						BelriBex.Shared.DataAccess.DataAccessTasks.CreateDbConnection(PracticeDBConnectionString, this.GetDatabaseProvider()))
					{
						// Open is expected to throw on failure. The state check below records the
						// case where it returns without an open connection.
						practiceDBConnection.Open();
						if (practiceDBConnection.State != System.Data.ConnectionState.Open)
						{
							errorMessages.Append("Practice DB Connection would not open. ");						
						}
						if (practiceDBConnection.State != System.Data.ConnectionState.Closed)
						{
							practiceDBConnection.Close();
						}
					}
				}
				else
				{
					errorMessages.Append("No Practice DB ConnectionString. ");
				}

				// The shared database is tried even when the practice database failed, so one
				// message can list both problems. An exception from the practice step skips this
				// block.
				if (!noSharedDBConnection)
				{
					// Setup the connection object
					using (System.Data.IDbConnection sharedDBConnection = 
						BelriBex.Shared.DataAccess.DataAccessTasks.CreateDbConnection(SharedDBConnectionString, this.GetDatabaseProvider()))
					{
						sharedDBConnection.Open();
						if (sharedDBConnection.State != System.Data.ConnectionState.Open)
						{
							errorMessages.Append("Shared DB Connection would not open. ");						
						}
						if (sharedDBConnection.State != System.Data.ConnectionState.Closed)
						{
							sharedDBConnection.Close();
						}
					}
				}
				else
				{
					errorMessages.Append("No Shared DB ConnectionString. ");
				}

				// This replaces any earlier error with one built from the collected messages; with
				// none, no error is left.
				if (errorMessages.Length > 0)
					HandleException( errorMessages.ToString() );
				else
					ClearError();
			}
			catch (System.Exception ex)
			{
				// The messages gathered before the throw are kept, and this text is added to them.
				// The exception is stored with them.
				errorMessages.Append("Exception Occurred validating Connection Strings. ");
				HandleException( errorMessages.ToString(), ex );
			}

			// Validity depends only on whether any message was collected, not on HasError.
			if (!errorMessages.ToString().Equals(String.Empty))
			{
				valid = false;
			}

			return valid;
		}

        /// <summary>
        /// An aid for creating database Connection/Command Objects.
        /// </summary>
        /// <returns>a code corresponding to the database provider (Lytec, Medisoft, or other).</returns>
		[System.Runtime.InteropServices.ComVisible(false)]	
		public BelriBex.Shared.DataAccess.DatabaseProvider GetDatabaseProvider()
		{
			// This starts at the enum's default value, so any ApplicationID other than the two
			// names below returns that default.
			BelriBex.Shared.DataAccess.DatabaseProvider basedOnEnvironment = new BelriBex.Shared.DataAccess.DatabaseProvider();
			
			// The match ignores case: "MEDISOFT" and "Medisoft" pick the same provider. A null
			// ApplicationID throws here.
			string lcAppId = _applicationID.ToLower();
			switch (lcAppId)
			{
				case "medisoft":
					basedOnEnvironment = BelriBex.Shared.DataAccess.DatabaseProvider.Medisoft;
					break;
				case "lytec":
					basedOnEnvironment = BelriBex.Shared.DataAccess.DatabaseProvider.Lytec;
					break;
				default:
					break;
			}

			return basedOnEnvironment;
		}

		/// <summary>
        /// An Application Version is of the format:
        /// 
        ///    [a]10.x000.xxx
        ///    
        /// where x's are applicationID-specific numbers.
		/// </summary>
		public  string ApplicationVersion
		{
			get
			{
				return _applicationVersion;
			}

			set
			{
				_applicationVersion = value;
			}
		}

		/// <summary>
		/// The common application data directory. For Medisoft and Lytec the
		/// sub-directory {applicationID}\{major version} is appended.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]	
		public  string ApplicationDataDirectory
		{
			get
			{
				string svcAppDataDirectory = String.Empty;
				string commonAppDataDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
				string appDataDir = commonAppDataDir;
				// The version runs up to the first space, or to the end if there is none.
				int index = _applicationVersion.IndexOf(" ");
				if (index < 0)
				{
					index = _applicationVersion.Length;
				}

				// This skips the optional leading letter. "a10.5000.123" and "10.5000.123" give
				// "10.5000.123", and "a10 SP1" gives "10"; an empty version gives "".
				int start = (index > 0 && Char.IsLetter(_applicationVersion[0])) ? 1 : 0;
				string majorVersion = _applicationVersion.Substring(start, index - start);
				string lcAppId = _applicationID.ToLower();
				switch (lcAppId)
				{
					case "medisoft":
					case "lytec":
						// ApplicationID is used with its original case in the path, not the
						// lower-cased form. For example, ApplicationID "Lytec" with version "a10
						// SP1" gives "<CommonApplicationData>\Lytec\10".
						svcAppDataDirectory = String.Format("{0}\\{1}", _applicationID, majorVersion);
						appDataDir = String.Format("{0}\\{1}", appDataDir, svcAppDataDirectory);
						break;
				}

				// For any other application, this is the bare common application data folder with
				// no version subfolder.
				return appDataDir;
			}
		}

		#endregion

		#region Protected Methods to Set _moduleName, _methodName, _codeSource

		protected string ModuleName
		{
			get
			{
				return _moduleName;
			}

			set
			{
				_moduleName = value;
			}
		}

		protected string MethodName
		{
			get
			{
				return _methodName;
			}

			set
			{
				_methodName = value;
				// Setting MethodName also rebuilds the code source, so errors raised after this
				// point are tagged "Module.Method".
				SetCodeSource(_methodName);
			}
		}

		protected void SetCodeSource(string methodName)
		{
			// With an empty MethodName, the source reads "BelriBexInitializer." followed by
			// nothing.
			_codeSource = this.ModuleName + '.' + methodName;
		}

		
		#endregion
		#region Protected Methods to set BelriBex Errors

		protected void HandleException(string errorMessage)
		{
			// wrap this exception handling method to support old sigs for HandleException.
			HandleException(errorMessage, string.Empty);
		}

		protected void HandleException(string errorMessage, string errorID)
		{
			// wrap this exception handling method to support old sigs for HandleException.
			HandleException(errorMessage, errorID, null);
		}

		protected void HandleException(string errorMessage, System.Exception ex)
		{
			// wrap this exception handling method to support old sigs for HandleException.
			HandleException(errorMessage, string.Empty, ex);
		}

		protected void HandleException(string errorMessage, string errorID, System.Exception ex)
		{
			// Only the most recent error is kept. Each call overwrites the previous one, and the
			// code source is captured at the moment of the call.
			_belriBexError = new BelriBexError(errorMessage, errorID, _codeSource, ex);

		}
		#endregion
	}
}
