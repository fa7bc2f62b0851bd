/*
 * Reads patients, guarantors, insurance policies, plans and providers from a Pervasive practice
 * database over one shared ODBC connection and fills a typed Patient data set for callers.
 * SetConnection must open that connection before any read. CachePatientData(true) preloads
 * patients, guarantors, plans and current insurance into memory; from then on GetPatient and
 * GetProviderInfo read those caches first, and passing false flushes them. GetPatient builds its
 * result in stages: the patient row, then the guarantor, the attending and referring providers,
 * then up to three insurance rows with plan details. Each stage wraps its failure in its own
 * HL7DBException.
 */
using System;
using System.Text;
using System.Data.Odbc;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using HL7.Common;
using HL7.Common.DataSets;
namespace HL7.DataLayer.PervasiveDL
{
	/// <summary>
	/// Provides Pervasive data access for patient, guarantor, insurance and provider data.
	/// Dependencies:  The enumeration member names are the column names of the Pervasive
	/// tables; a column renamed in the database must be renamed in its enumeration as well.
	/// </summary>
	public class CPatientDemographics
	{
		/// <summary>
		/// Each name is used both as a column name in the select list and, cast to int, as the
		/// reader ordinal, so the select list always follows member order.
		/// </summary>
		enum PatientColumns 
		{ 
			PatientNumber, 
			LastName, 
			FirstName, 
			MiddleInitial, 
			DateOfBirth, 
			DateOfDeath, 
			Sex, 
			Address1, 
			Address2, 
			City, 
			State, 
			ZIPOne, 
			HomePhone, 
			OfficePhone, 
			Marital, 
			PrimaryResourceCode, 
			SecondaryResourceCode, 
			SSNumber, 
			GuarantorAccount, 
			PublicationTime, 
			StartClassCode, 
			RELIGION, 
			RACE, 
			OccupCode 
		};

		/// <summary>
		/// Read by ReadGuarantorRow from MSINSRD. The cache loader and GetGuarantorRow both select
		/// these names in this order, so each member's value is its reader ordinal.
		/// </summary>
		enum GuarantorColumns 
		{ 
			GuarantorCode, 
			LastName, 
			FirstName, 
			MiddleInitial, 
			StreetAddress, 
			StreetAddress2, 
			City, 
			State, 
			ZipCode, 
			HomePhone, 
			OfficePhone, 
			SSNumber, 
			Sex, 
			DateOfBirth, 
			RelationToPolicyholderCode, 
			RelationToPolicyholderName, 
			EMPLOYERCODE, 
			EMPLOYERNAME, 
			EMPLOYERSTREETADDRESS, 
			EMPLOYERSTREETADDRESS2, 
			EMPLOYERCITY, 
			EMPLOYERSTATE, 
			EMPLOYERZIPCODE, 
			EMPLOYERSOCIALSEC, 
			EMPLOYERPHONE 
		};

		/// <summary>
		/// Read from LBPLAN in two places: the cache loader, which fills hPlanInfo, and the
		/// per-plan query in GetInsuranceRows. Both read by these ordinals.
		/// </summary>
		enum PlanColumns 
		{ 
			PlanCode, 
			PlanName, 
			PlanStreetAddress, 
			PlanStreetAddress2, 
			PlanCity, 
			PlanState, 
			PlanZipCode, 
			PlanPhone, 
			ContactName, 
			PLANTYPE,
			ANSISPECIALCODE,
			LOCALSPECIALCODE 
		};

		/// <summary>
		/// Read from MSPATINS by GetInsuranceRow and the cache loader. SubmissionOrder is read as a
		/// 16-bit integer and gives the 1 to 3 policy slot.
		/// </summary>
		enum InsuranceColumns 
		{ 
			SubmissionOrder, 
			PatientNumber, 
			PlanCode, 
			GroupNumber, 
			EffectiveDate, 
			ExpirationDate, 
			GroupName, 
			GuarantorCode, 
			PolicyNumber, 
			CHKLIST,
			MISC1,
			MISC2,
			MISC3,
			MISC4,
			MISC5 
		};

		/// <summary>
		/// Shared by the LBPROVDR and LBRFPROV queries, which select the same names, so one set of
		/// ordinals serves both tables.
		/// </summary>
		enum ProviderColumns 
		{ 
			ProviderCode, 
			LastName, 
			FirstName, 
			MiddleName, 
			SSNumber, 
			Sex, 
			UPINNumber, 
			LicenseNumber, 
			ApplicationDate, 
			HospitalPrivileges, 
			BillSpecialty, 
			ReferSpecialty, 
			PhysicianType, 
			StreetAddress, 
			StreetAddress2, 
			City, 
			State, 
			ZipCode, 
			Email, 
			VendorNumber, 
			ClearinghouseCode, 
			NPINUMBER 
		};

		/// <summary>
		/// The single connection that every command in this class uses. It is constructed empty and
		/// is usable only after SetConnection opens it.
		/// </summary>
		private OdbcConnection	OdbcPracticeConnection;
		static CPatientDemographics Instance;
		/// <summary>
		/// Holds the PatientTbl and GuarantorTbl rows loaded by CachePatientData. It is null until
		/// caching is first turned on.
		/// </summary>
		Patient PatientdsCache;
		/// <summary>
		/// Chooses between the cache and the database in GetPatient, GetInsuranceRows and
		/// GetProviderInfo. It is set only after every cache stage loads.
		/// </summary>
		bool m_CachedPatientData;
		/// <summary>
		/// Only trailing spaces are stripped from text fields. Leading spaces and other whitespace
		/// stay.
		/// </summary>
		private char[] TrimChars = new char[]{' '};
    //ADD:V2.3
    private Hashtable hProviderInfo = new Hashtable();
    /// <summary>
    /// Maps a plan code to a PlanInfo holding the plan's name, address, contact and normalized
    /// phone.
    /// </summary>
    private Hashtable hPlanInfo = new Hashtable(2000);
    /// <summary>
    /// Maps account number followed by submission order to an InsuranceInfo. For example, account
    /// "1001" with order 2 gives the key "10012".
    /// </summary>
    private Hashtable hInsuranceInfo = new Hashtable(20000);

		//This class is a singleton because it is accessed by multiple threads
		//to retrieve patient data
		private CPatientDemographics()
		{
			// The connection has no connection string yet, so any query before SetConnection
			// fails.
			this.OdbcPracticeConnection = new OdbcConnection();
		}

		/// <summary>
		/// Lazy creation under the class lock. All callers share one ODBC connection and one set
		/// of caches, so each public member runs under the instance lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static CPatientDemographics GetPDem()
		{
			// The static method is synchronized on the type, so two threads racing here cannot
			// create two instances.
			if (Instance == null)
				Instance = new CPatientDemographics();
			return Instance;
		}

		/// <summary>
		/// Opens the practice database connection.
		/// </summary>
		/// <param name="Con"> ODBC connection string </param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void SetConnection(string Con)
		{
			// The connection string cannot be changed on an open OdbcConnection, so a second call
			// closes the current connection first.
			if (OdbcPracticeConnection.State == System.Data.ConnectionState.Open)
			{
				OdbcPracticeConnection.Close();
			}

			OdbcPracticeConnection.ConnectionString = Con;
			// An open failure reaches the caller unwrapped. The connection then stays closed with
			// the new string.
			OdbcPracticeConnection.Open();
		}

		/// <summary>
		/// Passing true loads four stages in this order: patients, guarantors, plans, then
		/// insurance. Guarantors must come before insurance, because each insurance entry copies
		/// its insured details from the cached guarantor rows. If a stage fails, this throws an
		/// HL7DBException naming that stage. The earlier stages stay loaded and the flag keeps its
		/// earlier value.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void CachePatientData(bool bOn)
		{
			
			OdbcDataReader Reader = null;
			if (bOn)
			{
        //ADD:2.1
        this.PatientdsCache = new Patient();
        // A repeated call reloads the lookup tables from scratch.
        this.hProviderInfo.Clear();
        this.hPlanInfo.Clear();
        this.hInsuranceInfo.Clear();
        // With constraints off, the typed set accepts duplicate or unmatched rows during the bulk
        // load instead of raising constraint errors.
        this.PatientdsCache.EnforceConstraints = false;

				//ADD:V2.3 caching entire PATIENT DATA TABLE!!
				StringBuilder List = new StringBuilder("SELECT ");
        List.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(PatientColumns))));
				// There is no filter here, so every patient row in MSPAT is held in memory.
				List.Append("FROM MSPAT");
				string SQL = List.ToString();	
				OdbcCommand OdbcCommand = new OdbcCommand(SQL, OdbcPracticeConnection);
				
				try
				{
					
					Reader = OdbcCommand.ExecuteReader();
					

					while (Reader.Read()) 
					{
						Patient.PatientTblRow patientrow = PatientdsCache.PatientTbl.NewPatientTblRow();
						// Rows are built by the same reader as the single-patient query, so cached
						// and queried patients get identical null defaults.
						ReadPatientRow(patientrow, Reader); 
						PatientdsCache.PatientTbl.Rows.Add(patientrow);
					}
					
				}
				catch (Exception e)
				{
					throw new HL7DBException("CachePatientData(), Basic Patient Data", e);
				}
				finally
				{
					if (Reader != null)
					{
						Reader.Close();
					}
				}


				//***
				//Cache the Guarantor Table
				List = new StringBuilder("SELECT ");
				List.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(GuarantorColumns))));
				List.Append("FROM MSINSRD");
				SQL = List.ToString();	
				OdbcCommand = new OdbcCommand(SQL, OdbcPracticeConnection);
				try
				{
					Reader = OdbcCommand.ExecuteReader();
					while (Reader.Read()) 
					{
						Patient.GuarantorTblRow row = PatientdsCache.GuarantorTbl.NewGuarantorTblRow();
						ReadGuarantorRow(row, Reader); 
						PatientdsCache.GuarantorTbl.Rows.Add(row);
					}
					
				}
				catch (Exception e)
				{
					throw new HL7DBException("CachePatientData(), Guarantor Data", e);
				}
				finally
				{
					if (Reader != null)
					{
						Reader.Close();
					}
				}


				//***
				//Cache the Plan Table
				List = new StringBuilder("SELECT ");
				List.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(PlanColumns))));
				List.Append("FROM LBPLAN");
				SQL = List.ToString();	
				OdbcCommand = new OdbcCommand(SQL, OdbcPracticeConnection);


				try
				{
					Reader = OdbcCommand.ExecuteReader();
					

					while (Reader.Read()) 
					{
              PlanInfo pi = new PlanInfo();
							// The plan code is read with no null check. A null code throws and
							// aborts the plan stage.
							string PlanCode = Reader.GetString((int)PlanColumns.PlanCode);
							pi.Name = GetNullableString(Reader, (int)PlanColumns.PlanName);
							pi.Address_1 = GetNullableString(Reader, (int)PlanColumns.PlanStreetAddress);
							pi.Address_2 = GetNullableString(Reader, (int)PlanColumns.PlanStreetAddress2);
							pi.City = GetNullableString(Reader, (int)PlanColumns.PlanCity);
							pi.State = GetNullableString(Reader, (int)PlanColumns.PlanState);
							pi.Zip_Code = GetNullableString(Reader, (int)PlanColumns.PlanZipCode);
							pi.Contact = GetNullableString(Reader, (int)PlanColumns.ContactName);
							// The phone is normalized the same way as in the uncached plan lookup
							// in GetInsuranceRows.
							pi.Phone = Utils.HL7PhoneNumber(GetNullableString(Reader, (int)PlanColumns.PlanPhone));
              // Hashtable.Add throws on a duplicate plan code, which aborts caching with a plan
              // data error.
              this.hPlanInfo.Add(PlanCode, pi);
					}
					
				}
				catch (Exception e)
				{
					throw new HL7DBException("CachePatientData(), Plan Data", e);
				}
				finally
				{
					if (Reader != null)
					{
						Reader.Close();
					}
				}

				//***
				//Cache the Insurance Table
				List = new StringBuilder("SELECT ");
				List.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(InsuranceColumns))));
				List.Append("FROM MSPATINS ");
				SQL = List.ToString();	
				OdbcCommand = new OdbcCommand(SQL, OdbcPracticeConnection);
				try
				{
					Reader = OdbcCommand.ExecuteReader();
          // One row object is reused for every record and never added to a table. GetInsuranceRow
          // overwrites its fields on each read, and the values are copied into a new InsuranceInfo
          // before the next read.
          Patient.InsuranceTblRow row = PatientdsCache.InsuranceTbl.NewInsuranceTblRow();
					//Insurance Caching handled somewhat differently.  Each row in the connector
					//will contain one patients 3 insurances.
					while (Reader.Read()) 
					{
						string pacctno = Reader.GetString((int)InsuranceColumns.PatientNumber);
						// The submission order becomes text for the hash key, so order 1 gives
						// "1".
						string phicnum = Reader.GetInt16((int)InsuranceColumns.SubmissionOrder).ToString();
						string guarantorid = Reader.GetString((int)InsuranceColumns.GuarantorCode);
						
						// Only policies in force at load time are cached. An expired or future
						// policy leaves no entry, so later lookups skip that order.
						if (GetInsuranceRow(row, Reader))
						{
                InsuranceInfo ii = new InsuranceInfo();
								ii.PlanCode = row.PlanID;
								ii.CardEffectDate = row.Plan_Effective_Date;
								ii.CardTermDate = row.Plan_Expiration_Date;
								ii.GroupPolNumber = row.Group_Number;
								ii.GroupName = row.Group_Name;
								ii.PolicyNumber = row.Policy_Number;

								//Try to find and cache the Guarantor information
								foreach (Patient.GuarantorTblRow grow in PatientdsCache.GuarantorTbl.Rows) 
								{
									if (grow.GuarantorID == guarantorid)
									{
										ii.InsuredID = guarantorid;
										ii.InsuredFirstName = grow.First_Name;
										ii.InsuredLastName = grow.Last_Name;
										ii.InsuredMiddleInit = grow.Middle_Initial;
										ii.Address_1 = grow.Address_1;
										ii.Address_2 = grow.Address_2;
										ii.City = grow.City;
										ii.State = grow.State;
										ii.Zip_Code = grow.Zip_Code;
										ii.BirthDate = grow.Birth_Date;
										ii.Sex = grow.Sex;
										break;
									}
								}

								string HashKey = pacctno + phicnum;
								// The first current policy for an account and order is kept. Later
								// rows with the same key are ignored.
								if (!this.hInsuranceInfo.ContainsKey(HashKey))
								{
                  this.hInsuranceInfo.Add(HashKey, ii);
								}
						}	 

					}
					
				}
				catch (Exception e)
				{
					throw new HL7DBException("CachePatientData(), Insurance Data", e);
				}
				finally
				{
					if (Reader != null)
					{
						Reader.Close();
					}
				}
			}
			else
			{
				//Flush cached data; there is none before caching was first turned on.
				if (PatientdsCache != null)
				{
					PatientdsCache.Clear();
					// The disposed set stays referenced. The next CachePatientData(true) replaces
					// it with a new Patient set.
					PatientdsCache.Dispose();
				}
				this.hProviderInfo.Clear();
				this.hPlanInfo.Clear();
				this.hInsuranceInfo.Clear();
			}

			m_CachedPatientData = bOn;
		}

		/// <summary>
		/// Get a patient record 
		/// </summary>
		/// <param name="PatientID">PatientID</param>
		/// <param name="CaseID">Case ID</param>
		/// <param name="Patientds">Patient Data Set</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void GetPatient
			(
			string PatientID,
			int CaseID,
			Patient Patientds
			)
		{
			// Delegates with RootInfoOnly false, so the guarantor, providers and insurance are
			// loaded along with the patient row.
			GetPatient(PatientID, false, Patientds);
		}


		/// <summary>
		/// Each later stage reads PatientTbl.Rows[0], so the patient row must be added before them.
		/// RootInfoOnly true stops after that row. A cached patient that is missing throws
		/// directly. A missing uncached patient is wrapped as a "GetPatient" error.
		/// </summary>
		private void GetPatient 
			(
			string PatientID,
			bool RootInfoOnly,
			Patient Patientds
			)
		{
			OdbcDataReader Reader = null;

			Utils.VerifyIdentifier("GetPatient", PatientID);

			// Clearing the caller's set ensures Rows[0] below is this patient and not a row left
			// from an earlier call.
			Patientds.Clear();
			Patientds.EnforceConstraints = false;
			//get the Patient's Account number.

			if (m_CachedPatientData)
			{
				//Get from local cache
				GetCachedPatientRow(Patientds, PatientID);
			}
			else
			{
				StringBuilder List = new StringBuilder("SELECT ");
				List.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(PatientColumns))));
				// ODBC binds each "?" by position, not by parameter name, so the parameter added
				// below must stay in placeholder order.
				List.Append("FROM MSPAT where PatientAccount = ?");
				string SQL = List.ToString();	
				OdbcCommand OdbcCommand = new OdbcCommand(SQL, OdbcPracticeConnection);
				// A null ID is bound as an empty string rather than DBNull.
				OdbcCommand.Parameters.AddWithValue("PatientAccount", PatientID ?? "");
				
				try
				{
					
					Reader = OdbcCommand.ExecuteReader();
					

					// Only the first matching row is used.
					if (Reader.Read()) 
					{
						Patient.PatientTblRow row = Patientds.PatientTbl.NewPatientTblRow();
						ReadPatientRow(row, Reader); 


						Patientds.PatientTbl.Rows.Add(row);
					}
					else
					{
						// This is thrown inside the try, so the caller sees it as the inner
						// exception of HL7DBException("GetPatient").
						throw new Exception("Patient not found. ID: " + PatientID);
					}
					
				}
				catch (Exception e)
				{
					throw new HL7DBException("GetPatient", e);
				}
				finally
				{
					if (Reader != null)
					{
						Reader.Close();
					}
				}
			}

			if (RootInfoOnly)
				return;
			

			// Rows[0] is the row just added by either the cached or the queried path.
			Patient.PatientTblRow prow =  (Patient.PatientTblRow)Patientds.PatientTbl.Rows[0];
			

			//Attempt to retrieve the guarantor and provider row.  If for some
			//reason either one of these fails, set the guarantor/provider blank
			//and then continue with the transaction.
			try
			{
				// In the cached path, a guarantor code that matches no cached row throws. In the
				// queried path, an empty code throws, while a missing or unreadable guarantor only
				// leaves GuarantorTbl empty. Any throw here aborts GetPatient as a guarantor
				// failure.
				if (m_CachedPatientData)
				{
					GetCachedGuarantorRow(Patientds, prow.Guarantor);
				}
				else
				{
					Patient.GuarantorTblRow grow =  Patientds.GuarantorTbl.NewGuarantorTblRow();
					if (GetGuarantorRow(prow, grow))
					{
						Patientds.GuarantorTbl.Rows.Add(grow);
					}
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetPatient - Guarantor", e);
			}

			try
			{
				// Trimming makes a field of only spaces count as empty, and such a field is stored
				// as "". For example, "   " becomes "".
				if (prow.Attending_Provider.TrimEnd(TrimChars) != "")
				{
					Patient.ProviderTblRow provrow =  Patientds.ProviderTbl.NewProviderTblRow();
					provrow.ProviderID = prow.Attending_Provider;
					// true selects LBPROVDR for the attending provider. An unknown code clears the
					// patient's field instead of failing the request.
					if (GetProviderRow(provrow, true))
					{
						Patientds.ProviderTbl.AddProviderTblRow(provrow);
					}
					else
					{
						prow.Attending_Provider = "";
					}
				}
				else
				{
					prow.Attending_Provider = "";
				}

				// ReadPatientRow already blanks a referring code equal to the attending code, so
				// the same provider is not looked up and added twice.
				if (prow.Referring_Provider.TrimEnd(TrimChars) != "")
				{
					Patient.ProviderTblRow provrow =  Patientds.ProviderTbl.NewProviderTblRow();
					provrow.ProviderID = prow.Referring_Provider;
					if (GetProviderRow(provrow, false))
					{
						Patientds.ProviderTbl.AddProviderTblRow(provrow);
					}
					else
					{
						prow.Referring_Provider = "";
					}
				}
				else
				{
					prow.Referring_Provider = "";
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetPatient - Provider", e);
			}

			
			//Get the insurance Data
			try
			{
				// Insurance comes last because it writes the patient row's Primary, Secondary and
				// Tertiary insurance slots.
				GetInsuranceRows(Patientds);
			}

			catch (Exception e)
			{
				throw new HL7DBException("GetPatient - Insurance", e);
			}
		}


		//Common function used to read the patient information from the data reader to the 
		//patient tbl data structure.  Used by the Single Patient and Cached retrieval
		//functions.
		private void ReadPatientRow(Patient.PatientTblRow row, OdbcDataReader Reader)
		{
			 try
			 {
			  // The patient number is read with no null check. A null value throws and is wrapped
			  // below.
			  row.PatientID = Reader.GetString((int)PatientColumns.PatientNumber);
			  if (Reader.IsDBNull((int)PatientColumns.LastName))
				{
				 // Null names and addresses become the literal text "Null", not an empty string. A
				 // null middle initial becomes one space, and a null state becomes "XX".
				 row.Last_Name = "Null";
				}
			 else
				{
				 row.Last_Name = Reader.GetString((int)PatientColumns.LastName).TrimEnd(TrimChars);
				}
			  if (Reader.IsDBNull((int)PatientColumns.FirstName))
				{
				 row.First_Name = "Null";
				}
			 else
				{
				 row.First_Name = Reader.GetString((int)PatientColumns.FirstName).TrimEnd(TrimChars);
				}
			  if (Reader.IsDBNull((int)PatientColumns.MiddleInitial))
				{
				 row.Middle_Initial = " ";
				}
			 else
				{
				 row.Middle_Initial = Reader.GetString((int)PatientColumns.MiddleInitial).TrimEnd(TrimChars);
				}
			  if (Reader.IsDBNull((int)PatientColumns.Address1))
				{
				 row.Address_1 = "Null";
				}
			 else
				{
				 row.Address_1 = Reader.GetString((int)PatientColumns.Address1).TrimEnd(TrimChars);
				}
			  if (Reader.IsDBNull((int)PatientColumns.Address2))
				{
				 row.Address_2 = "Null";
				}
			 else
				{
				 row.Address_2 = Reader.GetString((int)PatientColumns.Address2).TrimEnd(TrimChars);
				}
			  if (Reader.IsDBNull((int)PatientColumns.City))
				{
				 row.City = "Null";
				}
			 else
				{
				 row.City = Reader.GetString((int)PatientColumns.City).TrimEnd(TrimChars);
				}
			  if (Reader.IsDBNull((int)PatientColumns.State))
				{
				 row.State = "XX";
				}
			 else
				{
				 row.State = Reader.GetString((int)PatientColumns.State).TrimEnd(TrimChars);
				}
			  if (Reader.IsDBNull((int)PatientColumns.ZIPOne))
				{
				 row.Zip_Code = "Null";
				}
			 else
				{
				 row.Zip_Code = Reader.GetString((int)PatientColumns.ZIPOne).TrimEnd(TrimChars);
				}
			  if (Reader.IsDBNull((int)PatientColumns.HomePhone))
				{
				 row.Home_Phone = "";
				}
			 else
				{
				 row.Home_Phone = Utils.HL7PhoneNumber(Reader.GetString((int)PatientColumns.HomePhone).TrimEnd(TrimChars));
				}
			  if (Reader.IsDBNull((int)PatientColumns.OfficePhone))
				{
				 row.Work_Phone = "";
				}
			 else
				{
				 row.Work_Phone = Utils.HL7PhoneNumber(Reader.GetString((int)PatientColumns.OfficePhone).TrimEnd(TrimChars));
				}
			  if (Reader.IsDBNull((int)PatientColumns.DateOfBirth))
				{
				 // A null birth date becomes DateTime.MinValue. The guarantor reader instead uses
				 // the current time.
				 row.Birth_Date = DateTime.MinValue;
				}
			 else
				{
				 row.Birth_Date = Reader.GetDateTime((int)PatientColumns.DateOfBirth);
				}
			  if (Reader.IsDBNull((int)PatientColumns.DateOfDeath))
				{
				 // A null death date becomes 50 years after the moment of reading. Cached rows
				 // keep the value computed when the cache loaded.
				 row.Death_Date = System.DateTime.Now.AddYears(50);
				}
			 else
				{
				 row.Death_Date = Reader.GetDateTime((int)PatientColumns.DateOfDeath);
				}
			  // Only 1 and 2 are mapped; a null or any other value gives "U".
			  int numSex = 0;
			  if(!Reader.IsDBNull((int)PatientColumns.Sex))
				{
				 numSex = Reader.GetInt16((int)PatientColumns.Sex);
				}

			  if (numSex == 1)
				{
				 row.Sex = "F";
				}
			 else if (numSex == 2)
				{
				 row.Sex = "M";
				}
			 else
				{
				 row.Sex = "U";
				}

			  if (Reader.IsDBNull((int)PatientColumns.SSNumber))
				{
				 row.Social_Security = "";
				}
			 else
				{
				 row.Social_Security = Reader.GetString((int)PatientColumns.SSNumber).TrimEnd(TrimChars);
				}
			  // Patient_Code always mirrors PatientID.
			  row.Patient_Code = row.PatientID;

			  if (Reader.IsDBNull((int)PatientColumns.PrimaryResourceCode))
				{
				 row.Attending_Provider = "";
				}
			 else
				{
				 row.Attending_Provider = Reader.GetString((int)PatientColumns.PrimaryResourceCode);
				}

			  if (Reader.IsDBNull((int)PatientColumns.SecondaryResourceCode))
				{
				 row.Referring_Provider = "";
				}
			 else
				{
				 row.Referring_Provider = Reader.GetString((int)PatientColumns.SecondaryResourceCode);
				 // The comparison is exact and neither code is trimmed. So "DR1" and "DR1 " count
				 // as different, and both are kept.
				 if (row.Referring_Provider == row.Attending_Provider)
				 {
					row.Referring_Provider = "";
				 }
				}
			  if(Reader.IsDBNull((int)PatientColumns.GuarantorAccount))
				{
				 row.Guarantor = "";
				}
			 else
				{
				 row.Guarantor = Reader.GetString((int)PatientColumns.GuarantorAccount);
				}

			  if (Reader.IsDBNull((int)PatientColumns.Marital))
				{
				 row.Marital_Status = 0;
				}
			 else
				{
				 row.Marital_Status = Reader.GetInt16((int)PatientColumns.Marital);
				}

			  // The insurance slots start empty. GetInsuranceRows fills them later, so cached rows
			  // always carry empty slots.
			  row.CaseID = -1;
			  row.Primary_Insurance = "";
			  row.Secondary_Insurance = "";
			  row.Tertiary_Insurance = "";
			 }
			 catch (Exception e)
			 {
				throw new HL7DBException("ReadPatientRow(), Patient:" + row.PatientID, e);
			 }
		}

		private void GetCachedPatientRow(Patient Patientds, string PatientID)
		{
			// This is a linear scan over the cached patient table; the first ID match wins. The
			// fields, including the insurance slots, are copied as stored.
			Patient.PatientTblRow row = Patientds.PatientTbl.NewPatientTblRow();
			Boolean Found = false;

			foreach (Patient.PatientTblRow cachedrow in this.PatientdsCache.PatientTbl.Rows)
			{
				if (cachedrow.PatientID == PatientID)
				{
					Found = true; 
					row.PatientID = PatientID;
					row.Last_Name = cachedrow.Last_Name;
					row.First_Name = cachedrow.First_Name;
					row.Middle_Initial = cachedrow.Middle_Initial;
					row.Address_1 = cachedrow.Address_1;
					row.Address_2 = cachedrow.Address_2;
					row.City = cachedrow.City;
					row.State = cachedrow.State;
					row.Zip_Code = cachedrow.Zip_Code;
					row.Home_Phone = cachedrow.Home_Phone;
					row.Work_Phone = cachedrow.Work_Phone;
					row.Birth_Date = cachedrow.Birth_Date;
					row.Death_Date = cachedrow.Death_Date;
					row.Sex = cachedrow.Sex;
					row.Social_Security = cachedrow.Social_Security;
					row.Patient_Code = cachedrow.Patient_Code;
					row.Attending_Provider = cachedrow.Attending_Provider;
					row.Referring_Provider = cachedrow.Referring_Provider;
					row.Guarantor = cachedrow.Guarantor;

					row.CaseID = -1;
					// The cache loader never fills these slots, so they arrive empty and
					// GetInsuranceRows fills them afterwards.
					row.Primary_Insurance = cachedrow.Primary_Insurance;
					row.Secondary_Insurance = cachedrow.Secondary_Insurance;
					row.Tertiary_Insurance = cachedrow.Tertiary_Insurance;
					row.Marital_Status = cachedrow.Marital_Status;
					break;
				}
			}
			if (!Found)
				throw new HL7DBException("Cached Patient not found: " + PatientID);

			Patientds.PatientTbl.Rows.Add(row);
		}
	
		//Read the Guarantor/Subscriber row. PatientTbl row provided to find the Guarantor code
		bool GetGuarantorRow(Patient.PatientTblRow prow, Patient.GuarantorTblRow grow)
		{
			OdbcDataReader Reader = null;
			// Only Guarantor and PatientID are read from prow. GetInsuranceRows passes a fresh row
			// with only Guarantor set.
			string GuarantorAccount = prow.Guarantor;
			// This check is outside the try, so an empty code throws to the caller instead of
			// returning false.
			if (GuarantorAccount == "")
				throw new HL7DBException("GetGuarantorRow failed.  Guarantor ID not present.  PatientID: " + prow.PatientID);
			
			//get the Patient's Guarantor
			StringBuilder List = new StringBuilder("SELECT ");
			List.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(GuarantorColumns))));
			List.Append(" from MSINSRD where GuarantorCode = ?");
			string SQL = List.ToString();	
			OdbcCommand OdbcCommand = new OdbcCommand(SQL, OdbcPracticeConnection);
			OdbcCommand.Parameters.AddWithValue("GuarantorCode", GuarantorAccount ?? "");

			try
			{
				Reader = OdbcCommand.ExecuteReader();
				//Does the Guarantor Data Exist?
				if (Reader.Read())
				{
					// Only the first matching guarantor row is used.
					ReadGuarantorRow(grow, Reader);
					return true;
				}
				
			}
			catch (Exception e)
			{
				// A database error is logged and swallowed, and the method returns false as if no
				// guarantor were found.
				HL7Logging.WriteErrorLogFile("Error retrieving Guarantor: " + e.Message);
			}
			finally
			{
				if (Reader != null)
				{
					Reader.Close();
				}
			}
			return false;
		}	

		private void ReadGuarantorRow(Patient.GuarantorTblRow grow, OdbcDataReader Reader)
		{
			try
			{
				grow.GuarantorID = Reader.GetString((int)GuarantorColumns.GuarantorCode);
				if (Reader.IsDBNull((int)GuarantorColumns.LastName))
				{
					grow.Last_Name = "Null";
				}
				else
				{
					grow.Last_Name = Reader.GetString((int)GuarantorColumns.LastName).TrimEnd(TrimChars);
				}
				if (Reader.IsDBNull((int)GuarantorColumns.FirstName))
				{
					grow.First_Name = "Null";
				}
				else
				{
					grow.First_Name = Reader.GetString((int)GuarantorColumns.FirstName).TrimEnd(TrimChars);
				}
				if (Reader.IsDBNull((int)GuarantorColumns.MiddleInitial))
				{
					grow.Middle_Initial = " ";
				}
				else
				{
					grow.Middle_Initial = Reader.GetString((int)GuarantorColumns.MiddleInitial).TrimEnd(TrimChars);
				}
				if (Reader.IsDBNull((int)GuarantorColumns.StreetAddress))
				{
					grow.Address_1 = "Null";
				}
				else
				{
					grow.Address_1 = Reader.GetString((int)GuarantorColumns.StreetAddress).TrimEnd(TrimChars);
				}
				if (Reader.IsDBNull((int)GuarantorColumns.StreetAddress2))
				{
					grow.Address_2 = "Null";
				}
				else
				{
					grow.Address_2 = Reader.GetString((int)GuarantorColumns.StreetAddress2).TrimEnd(TrimChars);
				}
				if (Reader.IsDBNull((int)GuarantorColumns.City))
				{
					grow.City = "Null";
				}
				else
				{
					grow.City = Reader.GetString((int)GuarantorColumns.City).TrimEnd(TrimChars);
				}
				if (Reader.IsDBNull((int)GuarantorColumns.State))
				{
					grow.State = "XX";
				}
				else
				{
					grow.State = Reader.GetString((int)GuarantorColumns.State).TrimEnd(TrimChars);
				}
				if (Reader.IsDBNull((int)GuarantorColumns.ZipCode))
				{
					// A null ZIP code gives an empty string here, while the patient reader uses
					// "Null".
					grow.Zip_Code = "";
				}
				else
				{
					grow.Zip_Code = Reader.GetString((int)GuarantorColumns.ZipCode).TrimEnd(TrimChars);
				}
				if (Reader.IsDBNull((int)GuarantorColumns.HomePhone))
				{
					grow.Home_Phone = "";
				}
				else
				{
					grow.Home_Phone = Utils.HL7PhoneNumber(Reader.GetString((int)GuarantorColumns.HomePhone).TrimEnd(TrimChars));
				}
				if (Reader.IsDBNull((int)GuarantorColumns.OfficePhone))
				{
					grow.Work_Phone = "";
				}
				else
				{
					grow.Work_Phone = Utils.HL7PhoneNumber(Reader.GetString((int)GuarantorColumns.OfficePhone).TrimEnd(TrimChars));
				}

				if (Reader.IsDBNull((int)GuarantorColumns.DateOfBirth))
				{
					// A null guarantor birth date becomes the current time, not DateTime.MinValue
					// as in the patient reader.
					grow.Birth_Date = System.DateTime.Now;
				}
				else
				{
					grow.Birth_Date = Reader.GetDateTime((int)GuarantorColumns.DateOfBirth);
				}

				if (Reader.IsDBNull((int)GuarantorColumns.SSNumber))
				{
					grow.Social_Security = "";
				}
				else
				{
					// Unlike the other text fields, the social security number is not trimmed.
					grow.Social_Security = Reader.GetString((int)GuarantorColumns.SSNumber);
				}
				// Guarantor sex defaults to "U" when null, as in the patient reader.
				if (Reader.IsDBNull((int)GuarantorColumns.Sex))
				{
					grow.Sex = "U";
				}
				else
				{
					// Only 1 and 2 map to a sex. 0, null and any other value give "U".
					int Sex = Reader.GetInt16((int)GuarantorColumns.Sex);

					switch (Sex)
					{
						case 0:
							grow.Sex = "U";
							break;
						case 1:
							grow.Sex = "F";
							break;
						case 2:
							grow.Sex = "M";
							break;
						default:
							grow.Sex = "U";
							break;
					}
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("ReadGuarantorRow(), Guarantor:" + grow.GuarantorID, e);
			}
		}

		/// <summary>
		/// This is a linear scan of the cached guarantors; the first ID match wins. A miss throws,
		/// and GetPatient reports it as a guarantor failure.
		/// </summary>
		void GetCachedGuarantorRow(Patient Patientds, string GuarantorID)
		{
			Patient.GuarantorTblRow row = Patientds.GuarantorTbl.NewGuarantorTblRow();
			bool Found = false;

			foreach (Patient.GuarantorTblRow cachedrow in this.PatientdsCache.GuarantorTbl.Rows)
			{
				if (cachedrow.GuarantorID == GuarantorID)
				{
					Found = true; 
					row.GuarantorID = GuarantorID;
					row.Last_Name = cachedrow.Last_Name;
					row.First_Name = cachedrow.First_Name;
					row.Middle_Initial = cachedrow.Middle_Initial;
					row.Address_1 = cachedrow.Address_1;
					row.Address_2 = cachedrow.Address_2;
					row.City = cachedrow.City;
					row.State = cachedrow.State;
					row.Zip_Code = cachedrow.Zip_Code;
					row.Home_Phone = cachedrow.Home_Phone;
					row.Work_Phone = cachedrow.Work_Phone;
					row.Birth_Date = cachedrow.Birth_Date;
					row.Social_Security = cachedrow.Social_Security;
					row.Sex = cachedrow.Sex;
					break;
				}
			}
			if (!Found)
				throw new HL7DBException("Cached Guarantor not found: " + GuarantorID);

			Patientds.GuarantorTbl.Rows.Add(row);
		}

		/// <summary>
		/// This fills up to three InsuranceTbl rows, one per submission order from 1 to 3, for the
		/// patient in PatientTbl.Rows[0], and writes each plan code into the matching patient slot.
		/// A second pass then adds each row's plan name, address, contact and phone.
		/// </summary>
		void GetInsuranceRows(Patient Patientds)
		{
			OdbcDataReader Reader = null;
			OdbcDataReader Reader2 = null;
			Patient.PatientTblRow prow =  (Patient.PatientTblRow)Patientds.PatientTbl.Rows[0];
        
			string pacctno = prow.PatientID;
			// This tracks plan codes seen in the cached path. Suppose orders 1 and 2 both hold
			// plan "BC": order 1 is added, and order 2 hits the break below, which ends the whole
			// loop, so neither order 2 nor order 3 is added.
			Hashtable htPlanCode = new Hashtable();
			for (int phicnum = 1; phicnum <= 3; phicnum++)
			{
				// A new row is built on every pass. It joins the table only when a policy is found
				// for this order.
				Patient.InsuranceTblRow insrow = Patientds.InsuranceTbl.NewInsuranceTblRow();
				if (m_CachedPatientData)
				{
					// This must build the key exactly as the cache loader does: account plus order
					// digit. A missing order is skipped, as the uncached path does.
					string HashKey = pacctno + phicnum.ToString();
					if (!this.hInsuranceInfo.ContainsKey(HashKey))
					{
						continue;
					}
					InsuranceInfo ii = (InsuranceInfo) this.hInsuranceInfo[HashKey];
						insrow.Plan_Effective_Date = ii.CardEffectDate;
						insrow.Plan_Expiration_Date = ii.CardTermDate;
						insrow.Group_Number = ii.GroupPolNumber;
						insrow.Group_Name = ii.GroupName;
						insrow.Policy_Number = ii.PolicyNumber;
						insrow.PlanID = ii.PlanCode;
						// Code mirrors PlanID and is the value written to the patient's insurance
						// slot.
						insrow.Code = insrow.PlanID;
						insrow.Insured_Last_Name = ii.InsuredLastName;
						insrow.Insured_First_Name = ii.InsuredFirstName;
						insrow.Insured_Middle_Initital = ii.InsuredMiddleInit;
						insrow.Insured_Address_1 = ii.Address_1;
						insrow.Insured_Address_2 = ii.Address_2;
						insrow.Insured_City = ii.City;
						insrow.Insured_State = ii.State;
						insrow.Insured_Zip_Code = ii.Zip_Code;
						insrow.Insured_Birth_Date = ii.BirthDate;
						insrow.Insured_Sex = ii.Sex;
						insrow.Insured_ID = ii.InsuredID;

						if(htPlanCode.ContainsKey(ii.PlanCode))
						{
							//this is the 2nd time this plan came up. I can't fully keep track
							//of all the patient insurance, but at least look out for this
							//condition.
							break;
						}
						else
						{
							htPlanCode.Add(ii.PlanCode, "");
						}

						switch (phicnum)
						{
							case 1:
								prow.Primary_Insurance = insrow.Code;
								break;
							case 2:
								prow.Secondary_Insurance = insrow.Code;
								break;
							case 3:
								prow.Tertiary_Insurance = insrow.Code;
								break;
							default:
								break;
						}
						// The row is added after its slot is recorded. Rows appear in submission
						// order.
						Patientds.InsuranceTbl.AddInsuranceTblRow(insrow);
				}
				else
				{
					StringBuilder List = new StringBuilder("SELECT ");
					List.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(InsuranceColumns))));
					List.Append("FROM MSPATINS where PatientAccount = ?");
					// The order number is concatenated as an integer from 1 to 3, while the
					// account is bound as a parameter.
					List.Append(" and SubmisOrder=" + phicnum);
					string SQL = List.ToString();	
					OdbcCommand OdbcCommand = new OdbcCommand(SQL, OdbcPracticeConnection);
					OdbcCommand.Parameters.AddWithValue("PatientAccount", pacctno ?? "");

					try
					{
						Reader = OdbcCommand.ExecuteReader();
                
						// The first row in force for this order is added, and the break stops
						// reading. If no row is current, this order adds nothing and its slot
						// stays "".
						while (Reader.Read()) 
						{
							if (GetInsuranceRow(insrow, Reader))
							{
								Patientds.InsuranceTbl.AddInsuranceTblRow(insrow);
								switch (phicnum)
								{
									case 1:
										prow.Primary_Insurance = insrow.Code;
										break;
									case 2:
										prow.Secondary_Insurance = insrow.Code;
										break;
									case 3:
										prow.Tertiary_Insurance = insrow.Code;
										break;
									default:
										break;
								}
								break;
							}
						}

					}
					catch (Exception e)
					{
						throw new HL7DBException("GetInsuranceRows 1", e);
					}
					finally
					{
						if (Reader != null)
						{
							Reader.Close();
						}
					}

					//We need to join the MSINSRD table to make sure this guarantor is not the insured;
					// thus a self-relationship.

					foreach (Patient.InsuranceTblRow insrows in Patientds.InsuranceTbl.Rows)
					{
						string insuredid = insrows.Insured_ID;
						Patient.GuarantorTblRow tblrow = Patientds.GuarantorTbl.NewGuarantorTblRow();
						// This patient row is never added. It only carries the insured code into
						// GetGuarantorRow.
						Patient.PatientTblRow tblrow2 = Patientds.PatientTbl.NewPatientTblRow();
						tblrow2.Guarantor = insuredid;
			
						if (GetGuarantorRow(tblrow2, tblrow))
						{
							//No test for self-relationship at this time.
							insrows.Insured_ID = insuredid;
							insrows.Insured_Last_Name = tblrow.Last_Name;
							insrows.Insured_First_Name = tblrow.First_Name;
							insrows.Insured_Middle_Initital = tblrow.Middle_Initial;
							insrows.Insured_Address_1 = tblrow.Address_1;
							insrows.Insured_Address_2 = tblrow.Address_2;
							insrows.Insured_City = tblrow.City;
							insrows.Insured_State = tblrow.State;
							insrows.Insured_Zip_Code = tblrow.Zip_Code;
							insrows.Insured_Birth_Date = tblrow.Birth_Date;
							insrows.Insured_Sex = tblrow.Sex;
						}
						else
						{
							// An insured code with no guarantor row blanks the insured fields and
							// sets the birth date to DateTime.MinValue.
							insrows.Insured_Last_Name = "";
							insrows.Insured_First_Name = "";
							insrows.Insured_Middle_Initital = "";
							insrows.Insured_Address_1 = "";
							insrows.Insured_Address_2 = "";
							insrows.Insured_City = "";
							insrows.Insured_State = "";
							insrows.Insured_Zip_Code = "";
							insrows.Insured_Birth_Date = System.DateTime.MinValue;
							insrows.Insured_Sex = "";
						}
					}
				}
			}



			foreach (Patient.InsuranceTblRow insrows in Patientds.InsuranceTbl.Rows)
			{
				// In the cached path, a plan missing from hPlanInfo falls back to a query. The
				// uncached path always queries.
				if (m_CachedPatientData && this.hPlanInfo.ContainsKey(insrows.PlanID))
				{
						PlanInfo pi = (PlanInfo) hPlanInfo[insrows.PlanID];
						insrows.Address_1 = pi.Address_1;
						insrows.Address_2 = pi.Address_2;
						insrows.City = pi.City;
						insrows.Contact = pi.Contact;
						insrows.Name = pi.Name;
						insrows.Phone = pi.Phone;
						insrows.State = pi.State;
						insrows.Zip_Code = pi.Zip_Code;
				}
				else
				{
					StringBuilder List = new StringBuilder("SELECT ");
          List.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(PlanColumns))));
					List.Append("FROM LBPLAN where PlanCode = ?");
					string SQL = List.ToString();	
					OdbcCommand OdbcCommand = new OdbcCommand(SQL, OdbcPracticeConnection);
					OdbcCommand.Parameters.AddWithValue("PlanCode", insrows.PlanID ?? "");

					try
					{
						Reader2 = OdbcCommand.ExecuteReader();
                
						// If no plan row is found, the row's plan fields stay unset.
						if (Reader2.Read())
						{
							insrows.Name = GetNullableString(Reader2, (int)PlanColumns.PlanName);
							insrows.Address_1 = GetNullableString(Reader2, (int)PlanColumns.PlanStreetAddress);
							insrows.Address_2 = GetNullableString(Reader2, (int)PlanColumns.PlanStreetAddress2);
							insrows.City = GetNullableString(Reader2, (int)PlanColumns.PlanCity);
							insrows.State = GetNullableString(Reader2, (int)PlanColumns.PlanState);
							insrows.Zip_Code = GetNullableString(Reader2, (int)PlanColumns.PlanZipCode);
							insrows.Contact = GetNullableString(Reader2, (int)PlanColumns.ContactName);
							insrows.Phone = Utils.HL7PhoneNumber(GetNullableString(Reader2, (int)PlanColumns.PlanPhone));
						}

					}
					catch (Exception e)
					{
						throw new HL7DBException("GetInsuranceRows 2", e);
					}
					finally
					{
						if (Reader2 != null)
						{
							Reader2.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Dates are written to irow before the currency check, so they are set even when this
		/// returns false. A null effective date becomes 20 years ago and a null expiration 20 years
		/// ahead, so a policy with both dates null always counts as current.
		/// </summary>
		bool GetInsuranceRow(Patient.InsuranceTblRow irow, OdbcDataReader Reader)
		{
			bool sqldatenull;
			bool sqldateend;
			sqldatenull = Reader.IsDBNull((int)InsuranceColumns.EffectiveDate);
			sqldateend = Reader.IsDBNull((int)InsuranceColumns.ExpirationDate);
			if (sqldatenull)
			{
				irow.Plan_Effective_Date = System.DateTime.Now.AddYears(-20);
			}
			else
			{
				irow.Plan_Effective_Date = Reader.GetDate((int)InsuranceColumns.EffectiveDate);
			}

			if (sqldateend)
			{
				irow.Plan_Expiration_Date = System.DateTime.Now.AddYears(20);
			}
			else
			{
				irow.Plan_Expiration_Date = Reader.GetDate((int)InsuranceColumns.ExpirationDate);
			}
			
			// For example, a policy with effective date null and expiration yesterday fails this
			// test. Effective last month and expiring next year passes.
			if (irow.Plan_Effective_Date <= System.DateTime.Now &&
				irow.Plan_Expiration_Date > System.DateTime.Now)
			{
            // A null group number reads as empty; the plan code is read with no null check, so a
            // null there throws out of this method.
            irow.Group_Number =
            	GetNullableString(Reader, (int)InsuranceColumns.GroupNumber);
            irow.PlanID =
            	Reader.GetString((int)InsuranceColumns.PlanCode);
            // Code mirrors PlanID, as in the cached path.
            irow.Code = irow.PlanID;
			if (Reader.IsDBNull((int)InsuranceColumns.GroupName))
				{
					irow.Group_Name = "";
				}
				else
				{
					irow.Group_Name =
					Reader.GetString((int)InsuranceColumns.GroupName);
				}
            if (Reader.IsDBNull((int)InsuranceColumns.PolicyNumber))
            {
               irow.Policy_Number = "";
            }
            else
            {
               irow.Policy_Number =
               Reader.GetString((int)InsuranceColumns.PolicyNumber);
            }
            // The guarantor code is read with no null check. It becomes the insured ID that
            // GetInsuranceRows looks up.
            irow.Insured_ID = Reader.GetString((int)InsuranceColumns.GuarantorCode);
				return true;
			}
			return false;
		}

	
		//Get Provider used by Patient and Encounter requests
		bool GetProviderRow(Patient.ProviderTblRow prow, bool IsPrimary)
		{
			// The ID set on prow by the caller is the lookup key. The names and credentials are
			// copied back only when the lookup succeeds, and credentials always arrive as "".
			string Code = prow.ProviderID;
			ProviderInfo ResourceInfo = new ProviderInfo();

			if (GetProviderInfo(Code, ResourceInfo, IsPrimary))
			{
				prow.Last_Name = ResourceInfo.ResourceLastName;
				prow.First_Name = ResourceInfo.ResourceFirstName;
				prow.Middle_Initial = ResourceInfo.ResourceMiddleInitial;
				prow.Credentials = ResourceInfo.ResourceCredentials;
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Get Provider Information from the practice database
		/// </summary>
		/// <param name="ProviderID">Provider ID</param>
		/// <param name="pi">Provider Information Class </param>
		/// <param name="IsPrimary">true for the attending provider, false for the referring provider</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool GetProviderInfo(string ProviderID, ProviderInfo pi, bool IsPrimary)
		{
			OdbcDataReader Reader = null;

			// The ID is checked before the cache key is built, so both the cache and query paths
			// use a checked ID.
			Utils.VerifyIdentifier("GetProviderInfo", ProviderID);
			// The two provider tables may share a code, so the cache key names the table too.
			string CacheKey = (IsPrimary ? "LBPROVDR:" : "LBRFPROV:") + ProviderID;

			//use cached data if present
			if (m_CachedPatientData)
			{
				// A cache hit copies the fields into the caller's object rather than handing out
				// the cached one, so callers cannot alter the cached entry. A miss falls through
				// to the query below.
				if (this.hProviderInfo.ContainsKey(CacheKey))
				{
					ProviderInfo cpi = (ProviderInfo)this.hProviderInfo[CacheKey];
					pi.ResourceCode = cpi.ResourceCode;
					pi.ResourceCredentials = cpi.ResourceCredentials;
					pi.ResourceFirstName = cpi.ResourceFirstName;
					pi.ResourceLastName = cpi.ResourceLastName;
					pi.ResourceMiddleInitial = cpi.ResourceMiddleInitial;
					return true;
				}
			}
			//get the Provider
			StringBuilder List = new StringBuilder("SELECT ");
			// Attending providers come from LBPROVDR and referring providers from LBRFPROV. Both
			// use the same column layout.
			if (IsPrimary)
			{
				List.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(ProviderColumns))));
				List.Append(" from LBPROVDR where ProviderCode = ?");
			}
			else
			{
				List.Append(Utils.BuildPvColumnList(Enum.GetNames(typeof(ProviderColumns))));
				List.Append(" from LBRFPROV where ProviderCode = ?");
			}
			string SQL = List.ToString();	
			OdbcCommand OdbcCommand = new OdbcCommand(SQL, OdbcPracticeConnection);
			// The parameter binds positionally to the single "?" in either table's query.
			OdbcCommand.Parameters.AddWithValue("ProviderCode", ProviderID ?? "");
			try
			{
				Reader = OdbcCommand.ExecuteReader();

				//Does the resource data Exist?
				if (Reader.Read())
				{
					// The resource code is the ID as passed in, not a value read from the row.
					pi.ResourceCode = ProviderID;
					pi.ResourceFirstName = GetNullableString(Reader, (int)ProviderColumns.FirstName);
					pi.ResourceLastName = GetNullableString(Reader, (int)ProviderColumns.LastName);
					pi.ResourceMiddleInitial = GetNullableString(Reader, (int)ProviderColumns.MiddleName);
					pi.ResourceCredentials = "";


					//Provider will be cached with empty credentials.
					if (m_CachedPatientData)
					{
						// A separate copy goes into the cache so later changes to the caller's pi
						// do not reach it. Nothing is stored when caching is off.
						ProviderInfo cpi = new ProviderInfo();
						cpi.ResourceCode = pi.ResourceCode;
						cpi.ResourceFirstName = pi.ResourceFirstName;
						cpi.ResourceLastName = pi.ResourceLastName;
						cpi.ResourceMiddleInitial = pi.ResourceMiddleInitial;
						cpi.ResourceCredentials = "";
						this.hProviderInfo.Add(CacheKey, cpi);
					}
					return true;
				}
				
			}
			catch (Exception e)
			{
				// Read errors are logged and reported as not found. They are not thrown.
				HL7Logging.WriteErrorLogFile("Error retrieving Provider: " + e.Message);
			}
			finally
			{
				if (Reader != null)
				{
					Reader.Close();
				}
			}
			// This is reached when no row matched or a read error was logged.
			return false;
		}

		/// <summary>
		/// The caller's collection is cleared, then every PatientAccount in MSPAT is added in
		/// reader order, duplicates included. A failure mid-read throws a wrapped error and leaves
		/// the accounts read so far in the collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void GetPatientList(StringCollection Patients)
		{
			OdbcDataReader Reader = null;
			Patients.Clear();
			//get the Patient's Account number.
			StringBuilder List = new StringBuilder("SELECT PatientAccount from MSPAT");
			string SQL = List.ToString();	
			OdbcCommand OdbcCommand = new OdbcCommand(SQL, OdbcPracticeConnection);
			
			try
			{
				
				Reader = OdbcCommand.ExecuteReader();
				while (Reader.Read()) 
				{
					// GetString on a null account throws, and the catch below wraps it.
					string ptid = Reader.GetString(0);
					Patients.Add(ptid);
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetPatientList", e);
			}
			finally
			{
				if (Reader != null)
				{
					Reader.Close();
				}
			}
		}

		/// <summary>
		/// A null value gives "", otherwise the text with trailing spaces removed. For example,
		/// "Smith   " becomes "Smith".
		/// </summary>
		private string GetNullableString(OdbcDataReader Reader, int Index)
		{
			string s = "";
			if (!Reader.IsDBNull(Index))
			{
				s = Reader.GetString(Index).TrimEnd(TrimChars);
			}
			return s;
		}
	}
}
