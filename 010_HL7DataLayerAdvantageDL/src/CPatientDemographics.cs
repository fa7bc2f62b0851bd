using System;
using System.Collections.Specialized;
using System.Text;
using Advantage.Data.Provider;
using HL7.DataLayer;
using HL7.Common;
using HL7.Common.DataSets;

namespace HL7.DataLayer.AdvantageDL
{
	/// <summary>
	/// Patient Demographics DB Layer for an Advantage DB
	/// </summary>
	public class CPatientDemographics 
	{
		private AdsConnection adsPracticeConnection;
		private static CPatientDemographics Instance = null;


		// Caching Data Members
		private Patient PatientdsCache = null;
		private bool m_CachedPatientData = false;
		private int DefaultCaseCache = -1;
		private System.Collections.Hashtable CaseCache = new System.Collections.Hashtable();


		/// <summary>
		/// Private Constructor for singelton.  Will be called from inside of this class. 
		/// </summary>
		private CPatientDemographics()
		{
		}

		/// <summary>
		/// Public static access to the Patient Demographics Database Layer.  Will call the
		/// private constructor if needed.
		/// </summary>
		/// <returns>A instance of the CPatientDemographics class.</returns>
		public static CPatientDemographics GetPDem()
		{
			// Every caller shares one instance, along with its connection and cache.
			if (Instance == null) 
			{
				Instance = new CPatientDemographics();
                
			}
			return Instance;
		}


		/// <summary> 
		/// Sets the database connection for use in the Database Layer.
		/// </summary>
		/// <param name="Con">A fully resolved connection string.</param>
		public void SetConnection(string Con)
		{
			// This must be called before any lookup. Every command in this class opens and closes
			// this one connection object.
			adsPracticeConnection = new AdsConnection(Con);
		}

		//*****************************************	
		// Main Public Database functions
		//*****************************************	

		/// <summary>
		/// Turn on or off caching of patient data. If caching is turned on, all patient data will be 
		/// loaded into memory.  This can greatly increase perfomance during searching and outbound processing 
		/// because only memory will be accessed during lookups, instead of the hard disk.
		/// </summary>
		/// <param name="bOn">A bool specifing:  Yes - Cache the data, No - Flush existing cached data.</param>
		public void CachePatientData(bool bOn)
		{
			AdsDataReader Reader = null;
			if (bOn)
			{   // Cache the data
				// Caching loads every row from MWPAT and MWCAS into memory. It also reads the
				// default case option once into DefaultCaseCache.
				PatientdsCache = new Patient();
				DefaultCaseCache = GetDefaultCaseOption();
                
				// Constraints are off so rows can be added without the dataset checking keys or
				// relations.
				PatientdsCache.EnforceConstraints = false;
				StringBuilder SB = new StringBuilder("SELECT ");
				SB.Append(Utils.BuildColumnList(Enum.GetNames(typeof(PatientColumns))));
				SB.Append( "FROM MWPAT");
				
				// Load patient data into the patient dataset
				string CommandText = SB.ToString();
				AdsCommand command = new AdsCommand(CommandText, adsPracticeConnection);
				try
				{
					// execute the command
					command.Connection.Open();
					Reader = command.ExecuteReader();
					while (Reader.Read())
					{
						GetPatientRow(PatientdsCache, Reader, "");
					}
				}
				catch (Exception ex)
				{
					throw new HL7DBException("CachePatientData", ex);
				}
				finally
				{
					if (Reader != null)
						Reader.Close();
					command.Connection.Close();
					command.Dispose();
				}
                
				SB = new StringBuilder("SELECT ");
				SB.Append(Utils.BuildColumnList(Enum.GetNames(typeof(CaseColumns))));
				SB.Append( "FROM MWCAS");
				
				// Load patient case data into a central case dataset
				CommandText = SB.ToString();
				AdsCommand commandCase = new AdsCommand(CommandText, adsPracticeConnection);
				try
				{
					// execute the command
					commandCase.Connection.Open();
					Reader = commandCase.ExecuteReader();
                    
					while (Reader.Read())
					{
						CPatientCase Case = new CPatientCase();
						Case.ChartNumber = GetNullableString(Reader, (int)CaseColumns.Chart_Number);
						if (!Reader.IsDBNull((int)CaseColumns.Date_Modified))
							Case.DateModified = Reader.GetDateTime((int)CaseColumns.Date_Modified);
						Case.CaseNumber = Reader.GetInt32((int)CaseColumns.Case_Number);
						// Cases are cached by chart number. A later case of the same chart
						// replaces the kept one when the default-case option prefers it, by the
						// rules GetPatientCase applies.
						CPatientCase Kept = (CPatientCase)CaseCache[Case.ChartNumber];
						if (Kept == null
							|| (DefaultCaseCache == (int)DefaultCase_Option.DefaultCaseLatestModified && Case.DateModified > Kept.DateModified)
							|| ((DefaultCaseCache == (int)DefaultCase_Option.DefaultCaseNone || DefaultCaseCache == (int)DefaultCase_Option.DefaultCaseLowestNo) && Case.CaseNumber < Kept.CaseNumber)
							|| (DefaultCaseCache == (int)DefaultCase_Option.DefaultCaseHighestNo && Case.CaseNumber > Kept.CaseNumber))
						{
							Case.Guarantor = GetNullableString(Reader, (int)CaseColumns.Guarantor);
							Case.InsuranceCarrier1 = GetNullableString(Reader, (int)CaseColumns.Insurance_Carrier__0_1);
							Case.InsuranceCarrier2 = GetNullableString(Reader, (int)CaseColumns.Insurance_Carrier__0_2);
							Case.InsuranceCarrier3 = GetNullableString(Reader, (int)CaseColumns.Insurance_Carrier__0_3);
							Case.GroupNumber1 = GetNullableString(Reader, (int)CaseColumns.Group_Number__0_1);
							Case.GroupNumber2 = GetNullableString(Reader, (int)CaseColumns.Group_Number__0_2);
							Case.GroupNumber3 = GetNullableString(Reader, (int)CaseColumns.Group_Number__0_3);
							Case.PolicyNumber1 = GetNullableString(Reader, (int)CaseColumns.Policy_Number__0_1);
							Case.PolicyNumber2 = GetNullableString(Reader, (int)CaseColumns.Policy_Number__0_2);
							Case.PolicyNumber3 = GetNullableString(Reader, (int)CaseColumns.Policy_Number__0_3);
                            
							if (!Reader.IsDBNull((int)CaseColumns.Policy__0_1_Start_Date))
								Case.PolicyNumber1StartDate = Reader.GetDateTime((int)CaseColumns.Policy__0_1_Start_Date);
							if (!Reader.IsDBNull((int)CaseColumns.Policy__0_2_Start_Date))
								Case.PolicyNumber2StartDate = Reader.GetDateTime((int)CaseColumns.Policy__0_2_Start_Date);
							if (!Reader.IsDBNull((int)CaseColumns.Policy__0_3_Start_Date))
								Case.PolicyNumber3StartDate = Reader.GetDateTime((int)CaseColumns.Policy__0_3_Start_Date);
							if (!Reader.IsDBNull((int)CaseColumns.Policy__0_1_End_Date))
								Case.PolicyNumber1EndDate = Reader.GetDateTime((int)CaseColumns.Policy__0_1_End_Date);
							if (!Reader.IsDBNull((int)CaseColumns.Policy__0_2_End_Date))
								Case.PolicyNumber2EndDate = Reader.GetDateTime((int)CaseColumns.Policy__0_2_End_Date);
							if (!Reader.IsDBNull((int)CaseColumns.Policy__0_3_End_Date))
								Case.PolicyNumber3EndDate = Reader.GetDateTime((int)CaseColumns.Policy__0_3_End_Date);
                            
							Case.AssignedProvider = GetNullableString(Reader, (int)CaseColumns.Assigned_Provider);
							Case.ReferringProvider = GetNullableString(Reader, (int)CaseColumns.Referring_Provider);
							// A referring provider equal to the assigned one is blanked, so
							// GetPatient adds only one provider row for that ID.
							if (Case.AssignedProvider == Case.ReferringProvider)
								Case.ReferringProvider = "";
                            
							CaseCache[Case.ChartNumber] = Case;
						}
					}
				}
				catch (Exception ex)
				{
					HL7Logging.WriteErrorLogFile("Error caching Case data.  Error: " + ex.Message);
				}
				finally
				{
					if (Reader != null)
						Reader.Close();
					commandCase.Connection.Close();
					commandCase.Dispose();
				}
			}
			else
			{   // Flush the cache
				// There is no patient cache before the first call with true.
				if (PatientdsCache != null)
				{
					PatientdsCache.Clear();
					PatientdsCache.Dispose();
				}
				CaseCache.Clear();
			}
			// The flag is set only after both loads finish. While loading, GetPatientRow must
			// still take the reader branch. Setting the flag earlier would make it search the
			// half-built cache for an empty ID and throw.
			m_CachedPatientData = bOn;
		}


		/// <summary>
		/// Get the patient information from the database and format it into the dataset.
		/// </summary>
		/// <param name="PatientID">The patient ID of the patient to get.</param>
		/// <param name="CaseID">The case ID of the patient to get.  If -1, the system specified default
		/// case will be picked.  If there is only one patient case, it will be picked regargless of the
		/// default setting</param>
		/// <param name="Patientds">The Patient Dataset to populate with the data.</param>
		public void GetPatient(string PatientID, int CaseID, Patient Patientds)
		{
			GetPatient(PatientID, CaseID, Patientds, false);
		}

        /// <summary>
		/// Get the patient information from the database and format it into the dataset.
		/// </summary>
		/// <param name="PatientID">The patient ID of the patient to get.</param>
		/// <param name="CaseID">The case ID of the patient to get.  If -1, the system specified default
		/// case will be picked.  If there is only one patient case, it will be picked regargless of the
		/// default setting</param>
		/// <param name="Patientds">The Patient Dataset to populate with the data.</param>
		private void GetPatient(string PatientID, int CaseID, Patient Patientds, bool RootInfoOnly)
		{
			AdsDataReader Reader = null;
			int DefCase = -1;

			Utils.VerifyIdentifier("GetPatient", PatientID);

			// Make sure the dataset is fresh
			Patientds.Clear();
			Patientds.EnforceConstraints = false;

			// We need to access several tables, so instantiate them all here
			Patient.PatientTblRow prow = null;


			if (m_CachedPatientData)
			{
				// In cached mode the reader is null. GetPatientRow reads the cache instead and
				// throws HL7DBException if the ID is absent.
				prow = GetPatientRow(Patientds, null, PatientID);
			}
			else
			{

				// Get the patient row from the patient table.  
				StringBuilder SB = new StringBuilder("SELECT ");
				SB.Append(Utils.BuildColumnList(Enum.GetNames(typeof(PatientColumns))));
				SB.Append( "FROM MWPAT where [Chart Number] = ?");
				
				// Load patient data into the patient dataset
				string CommandText = SB.ToString();
				AdsCommand command = new AdsCommand(CommandText, adsPracticeConnection);
				command.Parameters.Add(0, PatientID);
				try
				{
					// execute the command
					command.Connection.Open();
					Reader = command.ExecuteReader();
					if (Reader.Read())
					{
						prow = GetPatientRow(Patientds, Reader, PatientID);
					}
					else
					{
						throw new HL7DBException("Patient not found. ID: " + PatientID);
					}
				}
				catch (HL7DBException ex)
				{       
					// A "not found" exception passes through as it is; any other error is wrapped
					// so callers see only HL7DBException.
					throw ex;
				}				
				catch (Exception ex)
				{
					throw new HL7DBException("GetPatient", ex);
				}
				finally
				{
					if (Reader != null)
						Reader.Close();
					command.Connection.Close();
					command.Dispose();
				}
			}

			if (RootInfoOnly) 
				return;

			// Get the Case, If the default option was specifed, pick it.  Otherwise let get
			// do its thing (got the newest case). This could be replaced with an explict call
			// if the CaseID is known
			if (CaseID == -1) 
			{
				if (m_CachedPatientData)
					DefCase = DefaultCaseCache;
				else
					DefCase = GetDefaultCaseOption();	
			}

			// Get patient case information
			CPatientCase pCase = new CPatientCase();
			GetPatientCase(PatientID, CaseID, DefCase, pCase);
			prow.Attending_Provider = pCase.AssignedProvider;
			prow.Referring_Provider = pCase.ReferringProvider;
			
			// Set the default insurances
			prow.Primary_Insurance = pCase.InsuranceCarrier1;
			prow.Secondary_Insurance = pCase.InsuranceCarrier2;
			prow.Tertiary_Insurance = pCase.InsuranceCarrier3;
			prow.Guarantor = pCase.Guarantor;
			prow.CaseID = pCase.CaseNumber;

			// Validate the insurances
			if (prow.Primary_Insurance == prow.Secondary_Insurance)
				prow.Secondary_Insurance = "";
			if (prow.Primary_Insurance == prow.Tertiary_Insurance)
				prow.Tertiary_Insurance = "";
			if (prow.Secondary_Insurance == prow.Tertiary_Insurance)
				prow.Tertiary_Insurance = "";

			// Get the Guarantor
			if (pCase.Guarantor != "")
			{
				Patient.GuarantorTblRow Grow = Patientds.GuarantorTbl.NewGuarantorTblRow();
				try
				{
					GetGuarantorRow(prow, Grow, pCase.Guarantor);
					Patientds.GuarantorTbl.Rows.Add(Grow);
				}
				catch (Exception)
				{
					HL7Logging.WriteErrorLogFile("Warning. Guarantor not found: " + pCase.Guarantor, true);
				}
			}


			if (pCase.AssignedProvider != "")
			{
				// Get the assigned provider for the patient
				Patient.ProviderTblRow prw = Patientds.ProviderTbl.NewProviderTblRow();
				prw.ProviderID = pCase.AssignedProvider;
				// If the provider code is not found or is rejected, the patient's attending
				// provider field is blanked. Patient and provider rows then stay consistent.
				if (GetPrimaryProviderRow(prw))
				{
					Patientds.ProviderTbl.AddProviderTblRow(prw);
				}
				else
				{
					prow.Attending_Provider = "";
				}
			}


			// The second check repeats the rule in the case loader, because the non-cached path
			// does not blank a matching referring provider.
			if (pCase.ReferringProvider != "" && pCase.ReferringProvider != pCase.AssignedProvider)
			{
				// Get the referring provider for the patient
				Patient.ProviderTblRow prw2 = Patientds.ProviderTbl.NewProviderTblRow();
				prw2.ProviderID = pCase.ReferringProvider;
				if (GetReferringProviderRow(prw2))
				{
					Patientds.ProviderTbl.AddProviderTblRow(prw2);
				}
				else
				{
					prow.Referring_Provider = "";
				}
			}
			

			// Get the default insurance carriers
			if (prow.Primary_Insurance != "")
			{
				// Get the primary insurance for the patient
				Patient.InsuranceTblRow iRow = Patientds.InsuranceTbl.NewInsuranceTblRow();
				iRow.Code = prow.Primary_Insurance;
				iRow.PlanID = pCase.PolicyNumber1;
				iRow.Plan_Effective_Date = pCase.PolicyNumber1StartDate;
				iRow.Plan_Expiration_Date = pCase.PolicyNumber1EndDate;
				iRow.Group_Number = pCase.GroupNumber1;
				iRow.Policy_Number = pCase.PolicyNumber1;
				// A carrier code missing from MWINS blanks the matching insurance field on the
				// patient row instead of adding an empty insurance row.
				if (GetInsuranceRow(iRow))
				{
					Patientds.InsuranceTbl.AddInsuranceTblRow(iRow);
				}
				else
				{
					prow.Primary_Insurance = "";
				}
			}


			if (prow.Secondary_Insurance != "")
			{
				// Get the secondary insurance for the patient
				Patient.InsuranceTblRow iRow2 = Patientds.InsuranceTbl.NewInsuranceTblRow();
				iRow2.Code = prow.Secondary_Insurance;
				iRow2.PlanID = pCase.PolicyNumber2;
				iRow2.Plan_Effective_Date = pCase.PolicyNumber2StartDate;
				iRow2.Plan_Expiration_Date = pCase.PolicyNumber2EndDate;
				iRow2.Group_Number = pCase.GroupNumber2;
				iRow2.Policy_Number = pCase.PolicyNumber2;
				if (GetInsuranceRow(iRow2))
				{
					Patientds.InsuranceTbl.AddInsuranceTblRow(iRow2);
				}
				else
				{
					prow.Secondary_Insurance = "";
				}
			}


			if (prow.Tertiary_Insurance != "")
			{
				// Get the tertiary insurance for the patient
				Patient.InsuranceTblRow iRow3 = Patientds.InsuranceTbl.NewInsuranceTblRow();
				iRow3.Code = prow.Tertiary_Insurance;
				iRow3.PlanID = pCase.PolicyNumber3;
				iRow3.Plan_Effective_Date = pCase.PolicyNumber3StartDate;
				iRow3.Plan_Expiration_Date = pCase.PolicyNumber3EndDate;
				iRow3.Group_Number = pCase.GroupNumber3;
				iRow3.Policy_Number = pCase.PolicyNumber3;
				if (GetInsuranceRow(iRow3))
				{
					Patientds.InsuranceTbl.AddInsuranceTblRow(iRow3);
				}
				else
				{
					prow.Tertiary_Insurance = "";
				}
			}
		}


		/// <summary>
		/// Add a patient row from the reader to the dataset.  If the patient data is
		/// cached, add the row from the cache instead.
		/// </summary>
		/// <param name="Patientds"></param>
		/// <param name="Reader"></param>
		/// <param name="PatientID"></param>
		/// <returns></returns>
		private Patient.PatientTblRow GetPatientRow(Patient Patientds, AdsDataReader Reader, string PatientID)
		{
			Patient.PatientTblRow row = Patientds.PatientTbl.NewPatientTblRow();
			// Every new row starts with a death date fifty years after the current time and a
			// marital status of 0. Neither value is read from the database here.
			row.Death_Date = DateTime.Now.AddYears(50);

			row.Marital_Status = 0;
			if (m_CachedPatientData)
			{
				bool FoundPatient = false;
				foreach (Patient.PatientTblRow Rw in PatientdsCache.PatientTbl.Rows)
				{
					if (Rw.PatientID == PatientID)
					{
						FoundPatient = true;
						row.PatientID = PatientID;
						row.Last_Name = Rw.Last_Name;
						row.First_Name = Rw.First_Name;
						row.Middle_Initial = Rw.Middle_Initial;
						row.Address_1 = Rw.Address_1;
						row.Address_2 = Rw.Address_2;
						row.City = Rw.City;
						row.State = Rw.State;
						row.Zip_Code = Rw.Zip_Code;
						row.Home_Phone = Rw.Home_Phone;
						row.Work_Phone = Rw.Work_Phone;
						row.Birth_Date = Rw.Birth_Date;
						row.Sex = Rw.Sex;
						row.Social_Security = Rw.Social_Security;
						row.Patient_Code = "";
						break;
					}
				}
				if (!FoundPatient)
					throw new HL7DBException("Patient not found: " + PatientID + ".  It is probible that this patient has been deleted, but is still specified as a Guarantor in another Patient Case.");
			}
			else
			{
				row.PatientID = Reader.GetString((int)PatientColumns.Chart_Number);
				row.Last_Name = GetNullableString(Reader, (int)PatientColumns.Last_Name);
				row.First_Name = GetNullableString(Reader, (int)PatientColumns.First_Name);
				row.Middle_Initial = GetNullableString(Reader, (int)PatientColumns.Middle_Initial);
				row.Address_1 = GetNullableString(Reader, (int)PatientColumns.Street_1);
				row.Address_2 = GetNullableString(Reader, (int)PatientColumns.Street_2);
				row.City = GetNullableString(Reader, (int)PatientColumns.City);
				row.State = GetNullableString(Reader, (int)PatientColumns.State);
				row.Zip_Code = GetNullableString(Reader, (int)PatientColumns.Zip_Code);
				row.Home_Phone = Utils.HL7PhoneNumber(GetNullableString(Reader, (int)PatientColumns.Phone_1));
				row.Work_Phone = Utils.HL7PhoneNumber(GetNullableString(Reader, (int)PatientColumns.Phone_2));
				// A null birth date is stored as DateTime.MinValue, because the row field cannot
				// hold null.
				if (!Reader.IsDBNull((int)PatientColumns.Date_of_Birth))
					row.Birth_Date = Reader.GetDateTime((int)PatientColumns.Date_of_Birth);
				else
					row.Birth_Date = DateTime.MinValue;
				string Gender = GetNullableString(Reader, (int)PatientColumns.Sex);
				// Any value other than exactly "Male", including an empty field, is stored as "F".
				if (Gender == "Male")
					row.Sex = "M";
				else
					row.Sex = "F";
				row.Social_Security = GetNullableString(Reader, (int)PatientColumns.Social_Security_Number);
				row.Patient_Code = "";
			}
			Patientds.PatientTbl.Rows.Add(row);
			return row;
		}

		/// <summary>
		/// Updates the passed in insurance row with data from the database.
		/// </summary>
		/// <param name="irow">The insurance row to update</param>
		/// <returns>True - Success, False - Insurance not found.</returns>
		private bool GetInsuranceRow(Patient.InsuranceTblRow irow)
		{
			AdsDataReader Reader = null;
			string ID = irow.Code;

			StringBuilder sb2 = new StringBuilder("SELECT ");
			sb2.Append(Utils.BuildColumnList(Enum.GetNames(typeof(InsuranceColumns))));
			sb2.Append( "FROM [MWINS] " );
			sb2.Append( "where [Code] = ?" );

			// Load insurance data into the insurance row
			string CommandText2 = sb2.ToString();
			AdsCommand command2 = new AdsCommand(CommandText2, adsPracticeConnection);
			command2.Parameters.Add(0, ID);
			try
			{
				// execute the command
				command2.Connection.Open();
				Reader = command2.ExecuteReader();
				if (Reader.Read())
				{
					irow.Name = GetNullableString(Reader, (int)InsuranceColumns.Name);
					irow.Address_1 = GetNullableString(Reader, (int)InsuranceColumns.Street_1);
					irow.Address_2 = GetNullableString(Reader, (int)InsuranceColumns.Street_2);
					irow.City = GetNullableString(Reader, (int)InsuranceColumns.City);
					irow.State = GetNullableString(Reader, (int)InsuranceColumns.State);
					irow.Zip_Code = GetNullableString(Reader, (int)InsuranceColumns.Zip_Code);             
					irow.Contact = GetNullableString(Reader, (int)InsuranceColumns.Contact);
					irow.Phone = Utils.HL7PhoneNumber(GetNullableString(Reader, (int)InsuranceColumns.Phone));

					// Can not set in MedWin
					irow.Group_Name = "";
					irow.Insured_Last_Name = "";
					irow.Insured_First_Name = "";
					irow.Insured_Middle_Initital = "";
					irow.Insured_Sex = "";
					irow.Insured_State = "";
					irow.Insured_Zip_Code = "";
					irow.Insured_City  = "";
					irow.Insured_Birth_Date = DateTime.MinValue;
					irow.Insured_Address_1 = "";
					irow.Insured_Address_2 = "";
					// The policy number comes from the case; only a missing one is blanked.
					if (irow.IsPolicy_NumberNull())
						irow.Policy_Number = "";
				}
				else
				{
					
					return false;
				}
			}
			catch (Exception ex)
			{
				throw new HL7DBException("GetInsuranceRow", ex);
			}
			finally
			{
				if (Reader != null)
					Reader.Close();
				command2.Connection.Close();
				command2.Dispose();
			}
			return true;
		}


		/// <summary>
		/// Check to see if a Provider with an ID specified exists in the ProviderTbl, if so
		/// populate the value with the row
		/// </summary>
		/// <param name="r1">The Row to check to see if it exists.</param>
		/// <returns></returns>
		private bool GetPrimaryProviderRow(Patient.ProviderTblRow r1)
		{
			return GetProviderRow(r1, "[MWPHY]");
		}


		/// <summary>
		/// Check to see if a Provider with an ID specified exists in the ProviderTbl, if so
		/// populate the value with the row
		/// </summary>
		/// <param name="r1">The Row to check to see if it exists.</param>
		/// <returns></returns>
		private bool GetReferringProviderRow(Patient.ProviderTblRow r1)
		{
			return GetProviderRow(r1, "[MWRPH]");
		}

		/// <summary>
		/// Check to see if a Provider with an ID specified exists in the ProviderTbl, if so
		/// populate the value with the row
		/// </summary>
		/// <param name="r1">The Row to check to see if it exists.</param>
		/// <returns></returns>
		private bool GetProviderRow(Patient.ProviderTblRow r1, string TableName)
		{
			AdsDataReader Reader = null;
			string prov = r1.ProviderID;

			// IDs that are not alphanumeric are rejected and logged before any query is built.
			if (!Utils.IsAlphaNumberic(prov))
			{
				HL7Logging.WriteErrorLogFile("Warning.  A Provider with invalid characters has been detected. " + prov, true);
				return false;
			}
			StringBuilder SB = new StringBuilder("SELECT ");
			SB.Append(Utils.BuildColumnList(Enum.GetNames(typeof(ProviderColumns))));
			SB.Append( " from " + TableName);
			SB.Append( " where [Code] = ?" ); 

			string CommandText = SB.ToString();
			
			AdsCommand command = new AdsCommand(CommandText, adsPracticeConnection);
			command.Parameters.Add(0, prov);
			try
			{
				// execute the command
				command.Connection.Open();
				Reader = command.ExecuteReader();
				if (Reader.Read())
				{
					// In ProviderColumns, the last name is column 0 and the first name is column
					// 1.
					r1.First_Name = GetNullableString(Reader, (int)ProviderColumns.First_Name);
					r1.Last_Name = GetNullableString(Reader, (int)ProviderColumns.Last_Name);
					r1.Middle_Initial = GetNullableString(Reader, (int)ProviderColumns.Middle_Initial);
					r1.Credentials = GetNullableString(Reader, (int)ProviderColumns.Credentials);
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				HL7Logging.WriteErrorLogFile("Error retrieving Provider " + prov + ": " + ex.Message);
				return false;
			}
			finally 
			{
				if (Reader != null)
					Reader.Close();
				command.Connection.Close();
				command.Dispose();
			}
			return true;
			
		}


		/// <summary>
		/// Gets a guarantor row from the database and fills out the supplied row
		/// </summary>
		/// <param name="prow">The current patient row to search for guarantors in</param>
		/// <param name="grow">The guarantor row to fill</param>
		/// <param name="Guarantor">The guarantor to fill</param>
		private void GetGuarantorRow(Patient.PatientTblRow prow, Patient.GuarantorTblRow grow, string Guarantor)
		{
			// Defaults are set first. Birth date, sex and SSN are never copied from the
			// guarantor's patient record.
			grow.GuarantorID = Guarantor;
			grow.Birth_Date = DateTime.MinValue;
			grow.Sex = "U";
			grow.Social_Security = "";

			// Look for the guarantor (could be the current patient)
			if (Guarantor != prow.PatientID )
			{
				// Get this row recursively
				Patient ds = new Patient();
				GetPatient(Guarantor, -1, ds, true);
				Patient.PatientTblRow G_Row = ds.PatientTbl.Rows[0] as Patient.PatientTblRow;

				grow.Last_Name = G_Row.Last_Name;
				grow.First_Name = G_Row.First_Name;
				grow.Middle_Initial = G_Row.Middle_Initial;
				grow.Address_1 = G_Row.Address_1;
				grow.Address_2 = G_Row.Address_2;
				grow.City = G_Row.City;
				grow.State = G_Row.State;
				grow.Zip_Code = G_Row.Zip_Code;
				grow.Home_Phone = G_Row.Home_Phone;
				grow.Work_Phone = G_Row.Work_Phone;

				ds.Dispose();
			}
			else
			{
				grow.Address_1 = prow.Address_1;
				grow.Address_2 = prow.Address_2;
				grow.City = prow.City;
				grow.State = prow.State;
				grow.Zip_Code = prow.Zip_Code;
				grow.First_Name = prow.First_Name;
				grow.Last_Name = prow.Last_Name;
				grow.Middle_Initial = prow.Middle_Initial;
				grow.Home_Phone = prow.Home_Phone;
				grow.Work_Phone = prow.Work_Phone;
			}
		}


		/// <summary>
		/// Gets the case information of the Patient.
		/// </summary>
		/// <param name="ID">Patient ID (not used if CaseID != -1)</param>
		/// <param name="CaseID">CaseID.  If -1, get the case based off of the dattime modified and the
		/// default setting</param>
		/// <param name="cp">The Patient Case to fill in.</param>
		/// <returns>True - Found a case, False - No cases found for patient.</returns>
		private bool GetPatientCase(string ID, int CaseID, int DefaultCase, CPatientCase cp)
		{
			CPatientCase Cache;
			
			if (m_CachedPatientData)
			{
				Cache = (CPatientCase)CaseCache[ID];
				// A requested case other than the cached one is read from the database.
				if (Cache != null && (CaseID == -1 || Cache.CaseNumber == CaseID))
				{
					cp.AssignedProvider = Cache.AssignedProvider;
					cp.CaseNumber = Cache.CaseNumber;
					cp.ChartNumber = Cache.ChartNumber;
					cp.DateModified = Cache.DateModified;
					cp.GroupNumber1 = Cache.GroupNumber1;
					cp.GroupNumber2 = Cache.GroupNumber2;
					cp.GroupNumber3 = Cache.GroupNumber3;
					cp.Guarantor = Cache.Guarantor;
					cp.InsuranceCarrier1 = Cache.InsuranceCarrier1;
					cp.InsuranceCarrier2 = Cache.InsuranceCarrier2;
					cp.InsuranceCarrier3 = Cache.InsuranceCarrier3;
					cp.PolicyNumber1 = Cache.PolicyNumber1;
					cp.PolicyNumber1EndDate = Cache.PolicyNumber1EndDate;
					cp.PolicyNumber1StartDate = Cache.PolicyNumber1StartDate;
					cp.PolicyNumber2 = Cache.PolicyNumber2;
					cp.PolicyNumber2EndDate = Cache.PolicyNumber2EndDate;
					cp.PolicyNumber2StartDate = Cache.PolicyNumber2StartDate;
					cp.PolicyNumber3 = Cache.PolicyNumber3;
					cp.PolicyNumber3EndDate = Cache.PolicyNumber3EndDate;
					cp.PolicyNumber3StartDate = Cache.PolicyNumber3StartDate;
					cp.ReferringProvider = Cache.ReferringProvider;
					return true;
				}
			}

			AdsDataReader Reader = null;
			string SqlQuery = "";
			bool Found = false;
			StringBuilder SB = new StringBuilder("SELECT ");
			SB.Append(Utils.BuildColumnList(Enum.GetNames(typeof(CaseColumns)))); 
			SB.Append( "FROM MWCAS where");
			// A chart number is passed as a parameter. A case number is an int and is written
			// straight into the SQL, so a parameter is added only in the -1 case.
			if (CaseID == -1)
				SB.Append(" [Chart Number] = ?" );
			else
				SB.Append(" [Case Number] = " + CaseID);
			SqlQuery = SB.ToString();
			AdsCommand command = new AdsCommand(SqlQuery, adsPracticeConnection);
			if (CaseID == -1) 
				command.Parameters.Add(0, ID); 
			
			try 
			{
				// execute the command 
				command.Connection.Open();
				Reader = command.ExecuteReader();
				DateTime DM = DateTime.MinValue;
				int CN = -1;
				if (DefaultCase == (int)DefaultCase_Option.DefaultCaseNone || DefaultCase == (int)DefaultCase_Option.DefaultCaseLowestNo)    // Default case = None or lowest number, start above every case number.
					cp.CaseNumber = int.MaxValue;
				// Every matching row is visited. Each row that the default-case rule does not skip
				// overwrites cp, so the last row kept wins.
				while (Reader.Read())
				{
					Found = true;
					if (!Reader.IsDBNull((int)CaseColumns.Date_Modified))
						DM = Reader.GetDateTime((int)CaseColumns.Date_Modified);
					CN = Reader.GetInt32((int)CaseColumns.Case_Number);
					if (CaseID == -1)             // Ignore this if a CaseID is passed
					{
						//Logic for Multiple Case issue.
						switch (DefaultCase)
						{
							case (int)DefaultCase_Option.DefaultCaseLatestModified: 
							{
								if (DM <= cp.DateModified)
									continue; 
								break;
							}
							case (int)DefaultCase_Option.DefaultCaseNone: 
							case (int)DefaultCase_Option.DefaultCaseLowestNo: 
							{
								if (CN > cp.CaseNumber)
									continue; 
								break;
							}
							case (int)DefaultCase_Option.DefaultCaseHighestNo: 
							{
								if (CN <= cp.CaseNumber)
									continue; 
								break;
							}
							default: throw new HL7DBException("Invalid Default Case found.");
						}
					}
					cp.ChartNumber = GetNullableString(Reader, (int)CaseColumns.Chart_Number);
					cp.Guarantor = GetNullableString(Reader, (int)CaseColumns.Guarantor);
					cp.InsuranceCarrier1 = GetNullableString(Reader, (int)CaseColumns.Insurance_Carrier__0_1);
					cp.InsuranceCarrier2 = GetNullableString(Reader, (int)CaseColumns.Insurance_Carrier__0_2);
					cp.InsuranceCarrier3 = GetNullableString(Reader, (int)CaseColumns.Insurance_Carrier__0_3);
					cp.GroupNumber1 = GetNullableString(Reader, (int)CaseColumns.Group_Number__0_1);
					cp.GroupNumber2 = GetNullableString(Reader, (int)CaseColumns.Group_Number__0_2);
					cp.GroupNumber3 = GetNullableString(Reader, (int)CaseColumns.Group_Number__0_3);
					cp.PolicyNumber1 = GetNullableString(Reader, (int)CaseColumns.Policy_Number__0_1);
					cp.PolicyNumber2 = GetNullableString(Reader, (int)CaseColumns.Policy_Number__0_2);
					cp.PolicyNumber3 = GetNullableString(Reader, (int)CaseColumns.Policy_Number__0_3);
                    
					if (!Reader.IsDBNull((int)CaseColumns.Policy__0_1_Start_Date))
						cp.PolicyNumber1StartDate = Reader.GetDateTime((int)CaseColumns.Policy__0_1_Start_Date);
					if (!Reader.IsDBNull((int)CaseColumns.Policy__0_2_Start_Date))
						cp.PolicyNumber2StartDate = Reader.GetDateTime((int)CaseColumns.Policy__0_2_Start_Date);
					if (!Reader.IsDBNull((int)CaseColumns.Policy__0_3_Start_Date))
						cp.PolicyNumber3StartDate = Reader.GetDateTime((int)CaseColumns.Policy__0_3_Start_Date);
					if (!Reader.IsDBNull((int)CaseColumns.Policy__0_1_End_Date))
						cp.PolicyNumber1EndDate = Reader.GetDateTime((int)CaseColumns.Policy__0_1_End_Date);
					if (!Reader.IsDBNull((int)CaseColumns.Policy__0_2_End_Date))
						cp.PolicyNumber2EndDate = Reader.GetDateTime((int)CaseColumns.Policy__0_2_End_Date);
					if (!Reader.IsDBNull((int)CaseColumns.Policy__0_3_End_Date))
						cp.PolicyNumber3EndDate = Reader.GetDateTime((int)CaseColumns.Policy__0_3_End_Date);
                    
					cp.AssignedProvider = GetNullableString(Reader, (int)CaseColumns.Assigned_Provider);
					cp.ReferringProvider = GetNullableString(Reader, (int)CaseColumns.Referring_Provider);
					// DM and CN keep their values from earlier rows. A null modified date on a
					// later row reuses the previous row's date.
					cp.DateModified = DM;          // DBNull will evaluate to smallest possible date under .net
					cp.CaseNumber = CN;
				} // while (Reader.Read())
			}
			catch (Exception ex)
			{
				throw new HL7DBException("GetPatientCase", ex);
			}
			finally 
			{
				if (Reader != null)
					Reader.Close();
				command.Connection.Close();
				command.Dispose();
			}
			// Returns false when no case row matched; cp then keeps what the caller passed, except
			// that the None and LowestNo options have set its CaseNumber to int.MaxValue.
			return Found;
		}


		/// <summary>
		/// Get the default case option configured in Medwin.
		/// </summary>
		/// <returns>The default Case option.  This specifes what to do if there are multiple cases.</returns>
		private int GetDefaultCaseOption()
		{
			int DefaultCase = -1;
			string SqlQuery = "SELECT [Case Default] from MWOPT";
			AdsCommand command = new AdsCommand(SqlQuery, adsPracticeConnection);
			
			try 
			{
				// execute the command 
				command.Connection.Open();
				// Any null or non-integer value makes the cast fail, and the failure is thrown as
				// HL7DBException.
				DefaultCase = (int)command.ExecuteScalar();
			}
			catch (Exception ex)
			{
				throw new HL7DBException("GetDefaultCaseOption", ex);
			}
			finally 
			{
				command.Connection.Close();
				command.Dispose();
			}
			return DefaultCase;
		}

		/// <summary>
		/// Get a list of patients in the database.
		/// </summary>
		/// <param name="Patients">A string collection of patients.</param>
		public void GetPatientList (StringCollection Patients) 
		{
			AdsDataReader Reader = null;
			Patients.Clear();
			StringBuilder SB = new StringBuilder("SELECT [Chart Number] from [MWPAT]");
			
			string CommandText = SB.ToString();
			AdsCommand command = new AdsCommand(CommandText, adsPracticeConnection);
			try
			{
				// execute the command
				command.Connection.Open();
				Reader = command.ExecuteReader();
				while (Reader.Read())
				{
					string s = Reader.GetString(0);
					Patients.Add(s);
				}
			}
			catch (Exception ex)
			{
				throw new HL7DBException("GetPatientList", ex);
			}
			finally
			{
				if (Reader != null)
					Reader.Close();
				command.Connection.Close();
				command.Dispose();
			}
		}

		/// <summary>
		/// Looks up only attending providers in MWPHY. Returns false without touching pi when the
		/// lookup fails.
		/// </summary>
		public bool GetProviderInfo(string ProviderID, ProviderInfo pi) 
		{
			Patient p = new Patient();
			Patient.ProviderTblRow pr = p.ProviderTbl.NewProviderTblRow();
			pr.ProviderID = ProviderID;
			

			bool Found = GetProviderRow(pr, "[MWPHY]");
			if (!Found)
				return false;

			pi.ResourceCredentials = pr.Credentials;
			pi.ResourceFirstName = pr.First_Name;
			pi.ResourceLastName = pr.Last_Name;
			pi.ResourceMiddleInitial = pr.Middle_Initial;
			pi.ResourceCode = ProviderID;
			p.Dispose();
			return true;
		}

		/// <summary>
		/// Convience function to take care of nulls when reading from the database
		/// </summary>
		/// <param name="Reader">Current data reader</param>
		/// <param name="Index">The column to get</param>
		/// <returns></returns>
		private string GetNullableString(AdsDataReader Reader, int Index)
		{
			string s = "";
			char [] c = {' '};
			if (!Reader.IsDBNull(Index))
			{
				s = Reader.GetString(Index).TrimEnd(c);
			}
			return s;
		}
	}
}
