/*
 * Reads patient demographics from a SQL Server practice database into the typed Patient dataset,
 * and can also list every chart number in the Patient table. A single instance, got from GetPDem,
 * holds one SqlConnection, and SetConnection must be called before any query. Every query opens
 * that connection itself and closes it in a finally block, so calls run one after another on it.
 * The public GetPatient loads the patient row, then looks up the guarantor, providers and
 * insurance carriers in further queries. A missing guarantor, provider or carrier is logged and
 * that reference on the patient row is blanked, so the rest of the record still loads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Specialized;
using HL7.Common;
using HL7.Common.DataSets;

namespace HL7.DataLayer.SqlServerDL
{
	/// <summary>
	/// Summary description for CPatientDemographics.
	/// </summary>
	public class CPatientDemographics
	{
		// all DB reads and writes use the same SqlConnection
		private SqlConnection sqlPracticeConnection;

		// singleton, private constructor, lazy instantiation
		private CPatientDemographics() {}
		/// <summary>
		/// Created on the first GetPDem call and then shared by every caller, so the connection set
		/// through SetConnection is shared as well.
		/// </summary>
		private static CPatientDemographics Instance;

		/// <summary>
		/// return a reference to the singleton instance of CPatientDemographics
		/// </summary>
		public static CPatientDemographics GetPDem() 
		{ 
			if( Instance == null ) 
			{
				Instance = new  CPatientDemographics();
			}
			return Instance;
		}

		/// <summary>
		/// Configure the connection strings
		/// </summary>
		public void SetConnection(string Con)
		{
			// set the shared connections
			sqlPracticeConnection = new SqlConnection(Con);
		}

		/// <summary>
		/// Configure the caching
		/// </summary>
		public void CachePatientData(bool bOn)
		{
		}

		/// <summary>
		/// Return a patient details
		/// </summary>
		public void GetPatient(string PatientID, int CaseID, Patient Patientds)
		{
			// Always loads the full record: the base row plus the guarantor, provider and
			// insurance tables.
			GetPatient(PatientID, false, Patientds);
		}

		/// <summary>
		/// With RootInfoOnly true, only the chart number, name, address and phones are read and the
		/// method returns after the base row. With false, the remaining columns are read and the
		/// related tables are filled. Any earlier contents of Patientds are cleared first.
		/// </summary>
		private void GetPatient(string PatientID, bool RootInfoOnly, Patient Patientds)
		{
			// get a patient
			SqlDataReader dr = null;
			// Declared outside the try block because these values are read while the reader is
			// open but used after it has closed, when the guarantor and insurance rows are built.
			int iGuar = 0;
			string GuarantorID = "";
			string InsurancePolicyNo1 = "";
			string InsurancePolicyNo2 = "";
			string InsurancePolicyNo3 = "";
			string PrimAuthCode = "";
			string SecondAuthCode = "";
			string TertAuthCode = "";
			string PlanIDPri = "";
			string PlanIDSec = "";
			string PlanIDTer = "";

			// verify the ID is a safe string
			Utils.VerifyIdentifier("GetPatient", PatientID);

			// create a select to retrieve the Patient information
			Patientds.Clear();
			// Turns off constraint checking, so rows can go into the related tables without those
			// checks running as they are added.
			Patientds.EnforceConstraints = false;
			StringBuilder sb = new StringBuilder("SELECT ");
			// The select list is built from the PatientColumns names, and each column is later
			// read by casting the enum member to its ordinal. The enum's order must therefore
			// match the position of each column in this list.
			sb.Append(HL7.Common.Utils.BuildColumnList(Enum.GetNames(typeof(PatientColumns))));
			sb.Append("FROM Patient where [Chart Number] = @ChartNumber");
			string cmd = sb.ToString();
			SqlCommand cm = new SqlCommand(cmd, sqlPracticeConnection);
			// The chart number is passed as a parameter, not spliced into the SQL text.
			cm.Parameters.AddWithValue("@ChartNumber", PatientID);

			// execute
			try
			{
				cm.Connection.Open();
				dr = cm.ExecuteReader();
				// Only the first matching row is read; any further rows with the same chart number
				// are ignored.
				if(dr.Read())
				{
					// load in all the patient details
					Patient.PatientTblRow prow = Patientds.PatientTbl.NewPatientTblRow();
					// GetString throws on a NULL column, and that error is wrapped as an
					// HL7DBException by the catch below.
					prow.PatientID	= dr.GetString((int)PatientColumns.Chart_Number); 
					prow.Last_Name = dr.GetString((int)PatientColumns.Last_Name);
					prow.First_Name = dr.GetString((int)PatientColumns.First_Name); 
					prow.Middle_Initial = dr.GetString((int)PatientColumns.Middle_Initial);
					prow.Address_1 = dr.GetString((int)PatientColumns.Address_1); 
					prow.Address_2 = dr.GetString((int)PatientColumns.Address_2);
					prow.City = dr.GetString((int)PatientColumns.City); 
					prow.State = dr.GetString((int)PatientColumns.State); 
					prow.Zip_Code = dr.GetString((int)PatientColumns.Zip_Code);
					prow.Home_Phone = Utils.HL7PhoneNumber(dr.GetString((int)PatientColumns.Home_Phone)); 
					prow.Work_Phone = Utils.HL7PhoneNumber(dr.GetString((int)PatientColumns.Work_Phone));
					// These two values are fixed here and not read from the database. Death_Date
					// is set to fifty years after the moment of the load.
					prow.Marital_Status = (int)eMaritalStatus.Unknown;
					prow.Death_Date = DateTime.Now.AddYears(50); 

					// if this is the first of several patient queries, then we do extra stuff
					if (RootInfoOnly == false)
					{
						// birthdate
						if (!dr.IsDBNull((int)PatientColumns.Birth_Date))
						{ 
							prow.Birth_Date = dr.GetDateTime((int)PatientColumns.Birth_Date); 
						}
						else
						{
							// DateTime.MinValue stands for a missing birth date.
							prow.Birth_Date = DateTime.MinValue; 
						}

						// sex
						int iSex = dr.GetInt32((int)PatientColumns.Sex);
						
						// 0 maps to M and 1 to F; any other stored value, for example 2, maps to
						// U.
						if(iSex == 0) prow.Sex = "M";
						else if(iSex == 1) prow.Sex = "F"; 
						else prow.Sex = "U";

						prow.Social_Security = dr.GetString((int)PatientColumns.Social_Security); 
						prow.Patient_Code = dr.GetString((int)PatientColumns.Patient_Code); 
						prow.Attending_Provider = dr.GetString((int)PatientColumns.Provider_Code);
						prow.Referring_Provider = dr.GetString((int)PatientColumns.Ref_Physician_Code);
						prow.Primary_Insurance = dr.GetString((int)PatientColumns.Primary_Code); 
						prow.Secondary_Insurance= dr.GetString((int)PatientColumns.Secondary_Code); 
						prow.Tertiary_Insurance = dr.GetString((int)PatientColumns.Tertiary_Code);

						PrimAuthCode = dr.GetString((int)PatientColumns.Primary_Auth);
						SecondAuthCode = dr.GetString((int)PatientColumns.Secondary_Auth);
						TertAuthCode = dr.GetString((int)PatientColumns.Tertiary_Auth);
						InsurancePolicyNo1 = dr.GetString((int)PatientColumns.Primary_Policy);
						InsurancePolicyNo2 = dr.GetString((int)PatientColumns.Secondary_Policy);
						InsurancePolicyNo3 = dr.GetString((int)PatientColumns.Tertiary_Policy);
						PlanIDPri = dr.GetString((int)PatientColumns.Primary_ID);
						PlanIDSec = dr.GetString((int)PatientColumns.Secondary_ID);
						PlanIDTer = dr.GetString((int)PatientColumns.Tertiary_ID);

						// clear out any duplicate insurance references
						if (prow.Primary_Insurance == prow.Secondary_Insurance)
						{
							// The checks run in this order, and the third one sees any blanking
							// done by the first. For codes A, A, C the secondary becomes empty,
							// and the third check compares an empty string with C, so C is kept.
							// For codes A, B, B only the tertiary is blanked.
							prow.Secondary_Insurance = "";
						}
						if (prow.Primary_Insurance == prow.Tertiary_Insurance)
						{
							prow.Tertiary_Insurance = "";
						}
						if (prow.Secondary_Insurance == prow.Tertiary_Insurance)
						{
							prow.Tertiary_Insurance = "";
						}

						iGuar = dr.GetInt32((int)PatientColumns.Responsible_Is);
						// A Responsible_Is value other than 0, 1 or 2 leaves the guarantor
						// empty, and the guarantor lookup then fails and is logged.
						switch(iGuar)
						{
							// With 0, the patient is their own guarantor, so the patient's chart
							// number is used.
							case 0: GuarantorID = dr.GetString((int)PatientColumns.Chart_Number); break;
							case 1: GuarantorID = dr.GetString((int)PatientColumns.Responsible_Party_1_Patient); break;
							case 2: GuarantorID = dr.GetString((int)PatientColumns.Responsible_Party_1_Guarantor); break;
						}
						prow.Guarantor = GuarantorID;

						// this case is needed to build the guarantor information
						prow.CaseID = -1;
					}

					// The row is added in both modes, so a root-only call still leaves exactly one
					// row in PatientTbl.
					Patientds.PatientTbl.Rows.Add(prow);
				}
				else
				{
					// Thrown inside the try block, so the catch below wraps it again. The caller
					// sees an HL7DBException whose inner exception carries this message.
					throw new HL7DBException("Patient not found. ID: " + PatientID);
				}
			}
			catch(Exception e)
			{
				throw new HL7DBException("GetPatient", e);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				// Runs on success and on failure, so the shared connection is closed before any
				// further query opens it.
				cm.Connection.Close();
			}

			// if we are getting the root Patient info, we are finished
			if (RootInfoOnly == true)
			{
				return;
			}

			// Row 0 is the row just added, because Patientds was cleared at the start.
			Patient.PatientTblRow pr = (Patient.PatientTblRow)Patientds.PatientTbl.Rows[0];

			// Guarantor
			Patient.GuarantorTblRow gr = Patientds.GuarantorTbl.NewGuarantorTblRow();

			// attempt to find the guarantor
			try
			{
				// Fails when the guarantor ID is empty, when the referenced patient or guarantor
				// record is missing, or on a database error. The failure is logged, the patient's
				// Guarantor is blanked and no guarantor row is added.
				GetGuarantorRow(pr, gr, iGuar);
				Patientds.GuarantorTbl.Rows.Add(gr);
			}
			catch(Exception e)
			{
				HL7Logging.WriteErrorLogFile("An error occured while trying to retrieve the Guarantor for Patient " + pr.PatientID + ".  Error: " + e.Message);
				pr.Guarantor = "";
			}

			// Providers
			// Primary
			if (pr.Attending_Provider != "")
			{
				// The attending provider is looked up with IsPrimary true, which uses the Provider
				// table.
				Patient.ProviderTblRow provr = Patientds.ProviderTbl.NewProviderTblRow();
				provr.ProviderID = pr.Attending_Provider;
				if (GetProviderRow(provr, true))
				{
					Patientds.ProviderTbl.AddProviderTblRow(provr);
				}
				else
				{
					HL7Logging.WriteErrorLogFile("Patient " + pr.PatientID + " references an Attending provider that was not found: " + pr.Attending_Provider);
					pr.Attending_Provider = "";
				}
			}

			// Referring
			if (pr.Referring_Provider != "" && pr.Referring_Provider != pr.Attending_Provider)
			{
				// Skipped when the referring code equals the attending code. If both are DR1 and
				// DR1 was not found, the attending code has already been blanked, so the referring
				// lookup runs and is logged a second time.
				Patient.ProviderTblRow provr = Patientds.ProviderTbl.NewProviderTblRow();
				provr.ProviderID = pr.Referring_Provider;
				// IsPrimary false makes GetProviderInfo read the Address table instead of
				// Provider.
				if (GetProviderRow(provr, false))
				{
					Patientds.ProviderTbl.AddProviderTblRow(provr);
				}
				else
				{
					HL7Logging.WriteErrorLogFile("Patient " + pr.PatientID + " references an Referring provider that was not found: " + pr.Referring_Provider);
					pr.Referring_Provider = "";
				}
			}

			// Insurance
			// Primary
			if (pr.Primary_Insurance != "")
			{
				Patient.InsuranceTblRow ir = Patientds.InsuranceTbl.NewInsuranceTblRow();
				ir.Code = pr.Primary_Insurance;
				ir.PlanID = PlanIDPri;
				// The policy value from the patient record fills both Group_Number and
				// Policy_Number; Group_Name stays empty.
				ir.Group_Number = InsurancePolicyNo1;
				ir.Group_Name = "";
				ir.Policy_Number = InsurancePolicyNo1;
				// Authorization dates are only looked up, and the row only added, when the carrier
				// exists in the Insurance table.
				if (GetInsuranceRow(ir))
				{
					GetAuthorizationInfo(ir, pr.PatientID, PrimAuthCode);
					Patientds.InsuranceTbl.AddInsuranceTblRow(ir);
				}
				else
				{
					HL7Logging.WriteErrorLogFile("Primary Insurance record for patient " + pr.PatientID + " was missing.  Insurance Code= " + pr.Primary_Insurance);
					// Blanked so that the patient row does not name a carrier that has no row in
					// InsuranceTbl.
					pr.Primary_Insurance = "";
				}
			}

			// Secondary
			if (pr.Secondary_Insurance != "")
			{
				Patient.InsuranceTblRow ir = Patientds.InsuranceTbl.NewInsuranceTblRow();
				ir.Code = pr.Secondary_Insurance;
				ir.PlanID = PlanIDSec;
				ir.Group_Number = InsurancePolicyNo2;
				ir.Group_Name = "";
				ir.Policy_Number = InsurancePolicyNo2;
			
				if (GetInsuranceRow(ir))
				{
					GetAuthorizationInfo(ir, pr.PatientID, SecondAuthCode);
					Patientds.InsuranceTbl.AddInsuranceTblRow(ir);
				}
				else
				{
					HL7Logging.WriteErrorLogFile("Secondary Insurance record for patient " + pr.PatientID + " was missing.  Insurance Code= " + pr.Secondary_Insurance);
					pr.Secondary_Insurance = "";
				}
			}

			// Tertiary
			if (pr.Tertiary_Insurance != "")
			{
				Patient.InsuranceTblRow ir = Patientds.InsuranceTbl.NewInsuranceTblRow();
				ir.Code = pr.Tertiary_Insurance;
				ir.PlanID = PlanIDTer;
				ir.Group_Number = InsurancePolicyNo3;
				ir.Group_Name = "";
				ir.Policy_Number = InsurancePolicyNo3;
			
				if (GetInsuranceRow(ir))
				{
					GetAuthorizationInfo(ir, pr.PatientID, TertAuthCode);
					Patientds.InsuranceTbl.AddInsuranceTblRow(ir);
				}
				else
				{
					HL7Logging.WriteErrorLogFile("Tertiary Insurance record for patient " + pr.PatientID + " was missing.  Insurance Code= " + pr.Tertiary_Insurance);
					pr.Tertiary_Insurance = "";
				}
			}
		}

		/// <summary>
		/// Both plan dates start at DateTime.MinValue and stay there when the code is empty or no
		/// authorization row matches. A missing row is only logged; a database error is thrown as
		/// an HL7DBException.
		/// </summary>
		private void GetAuthorizationInfo(Patient.InsuranceTblRow irow, string chart, string Code)
		{
			SqlDataReader dr = null;
			irow.Plan_Effective_Date = DateTime.MinValue; 
			irow.Plan_Expiration_Date = DateTime.MinValue;
			// An empty authorization code skips the query entirely.
			if (Code == "")
			{
				return;
			}

			// create a select to retrieve the Patient information
			StringBuilder sb = new StringBuilder("SELECT ");
			sb.Append(HL7.Common.Utils.BuildColumnList(Enum.GetNames(typeof(AuthorizationColumns))));
			// Authorization is a reserved word in T-SQL, so the table name has to be bracketed.
			sb.Append("FROM [Authorization] where [Chart] = @Chart and [Code] = @Code");
			string cmd = sb.ToString();
			SqlCommand cm = new SqlCommand(cmd, sqlPracticeConnection);
			cm.Parameters.AddWithValue("@Chart", chart);
			cm.Parameters.AddWithValue("@Code", Code);

			// execute
			try
			{
				cm.Connection.Open();
				dr = cm.ExecuteReader();
				if(dr.Read())
				{
					// load inthe authorization information
					if (!dr.IsDBNull((int)AuthorizationColumns.Start_Date))
					{
						irow.Plan_Effective_Date = dr.GetDateTime((int)AuthorizationColumns.Start_Date);
					}
					if (!dr.IsDBNull((int)AuthorizationColumns.Expiration_Date))
					{
						irow.Plan_Expiration_Date = dr.GetDateTime((int)AuthorizationColumns.Expiration_Date);
					}
				}
				else
				{
					HL7Logging.WriteErrorLogFile("Insurance Authorization Info not found: Chart:" + chart + ", Code:" + Code);
				}
			}
			catch(Exception e)
			{
				throw new HL7DBException("GetAuthorizationInfo", e);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				cm.Connection.Close();
			}
			return;
		}

		/// <summary>
		/// Returns false when no Insurance row has the code, and true after filling the carrier's
		/// name, address and phone. Database errors are thrown as an HL7DBException rather than
		/// returned as false.
		/// </summary>
		private bool GetInsuranceRow(Patient.InsuranceTblRow irow)
		{

			SqlDataReader dr = null;
			string Code = irow.Code;

			// verify the ID is a safe string
			Utils.VerifyIdentifier("GetInsuranceRow", Code);

			// create a select to retrieve the Patient information
			StringBuilder sb = new StringBuilder("SELECT ");
			sb.Append(HL7.Common.Utils.BuildColumnList(Enum.GetNames(typeof(InsuranceColumns))));
			sb.Append("FROM Insurance where [Code] = @Code");
			string cmd = sb.ToString();
			SqlCommand cm = new SqlCommand(cmd, sqlPracticeConnection);
			// A null code is sent as an empty string.
			cm.Parameters.AddWithValue("@Code", Code ?? "");

			// execute
			try
			{
				cm.Connection.Open();
				dr = cm.ExecuteReader();
				if(dr.Read())
				{
					// load inthe insurance information
					irow.Name = dr.GetString((int)InsuranceColumns.Name);
					irow.Address_1 = dr.GetString((int)InsuranceColumns.Address_1); 
					irow.Address_2 = dr.GetString((int)InsuranceColumns.Address_2);
					irow.City = dr.GetString((int)InsuranceColumns.City); 
					irow.State = dr.GetString((int)InsuranceColumns.State); 
					irow.Zip_Code = dr.GetString((int)InsuranceColumns.Zip_Code);
					irow.Phone = Utils.HL7PhoneNumber(dr.GetString((int)InsuranceColumns.Phone)); 

					// insured person details
					irow.Contact = ""; 
					// None of the insured-person fields are read from the database; they are set
					// to empty strings, and the birth date to DateTime.MinValue.
					irow.Insured_Last_Name = "";
					irow.Insured_First_Name = "";
					irow.Insured_Middle_Initital = "";
					irow.Insured_Sex = "";
					irow.Insured_State = "";
					irow.Insured_Zip_Code = "";
					irow.Insured_City = "";
					irow.Insured_Birth_Date = DateTime.MinValue; 
					irow.Insured_Address_1 = "";
					irow.Insured_Address_2 = "";
					// The policy number comes from the patient record; only a missing one is
					// blanked.
					if (irow.IsPolicy_NumberNull())
						irow.Policy_Number = "";
				}
				else
				{
					// The finally block still runs on this return, closing the reader and the
					// connection.
					return false;
				}
			}
			catch(Exception e)
			{
				throw new HL7DBException("GetInsuranceRow", e);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				cm.Connection.Close();
			}
			return true;
		}

		/// <summary>
		/// Copies the names found by GetProviderInfo onto the provider row. Credentials always come
		/// back empty from that lookup.
		/// </summary>
		private bool GetProviderRow(Patient.ProviderTblRow prow, bool IsPrimary)
		{
			string Code = prow.ProviderID;
			ProviderInfo pi = new ProviderInfo();
			if (GetProviderInfo(Code, pi, IsPrimary))
			{
				prow.Last_Name = pi.ResourceLastName;
				prow.First_Name = pi.ResourceFirstName;
				prow.Middle_Initial = pi.ResourceMiddleInitial;
				prow.Credentials = pi.ResourceCredentials;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Both the Provider and Address column lists must put last name, first name and middle
		/// initial at positions 2, 3 and 4, because those fixed ordinals are read whichever table
		/// is queried. Database errors are logged and returned as false, so to callers they look
		/// the same as a provider that was not found.
		/// </summary>
		public bool GetProviderInfo(string ProviderID, ProviderInfo pi, bool IsPrimary)
		{
			SqlDataReader dr = null;

			// verify the ID is a safe string
			Utils.VerifyIdentifier("GetProviderInfo", ProviderID);

			// create a select to retrieve the Patient information
			StringBuilder sb = new StringBuilder("SELECT ");
			// IsPrimary chooses both the column enum and the table that are queried.
			if (IsPrimary)
			{
				sb.Append(Utils.BuildColumnList(Enum.GetNames(typeof(ProviderColumns))));
				sb.Append(" from Provider where [Code] = @Code");
			}
			else
			{
				sb.Append(Utils.BuildColumnList(Enum.GetNames(typeof(AddressColumns))));
				sb.Append(" from Address where [Code] = @Code");
			}
			string cmd = sb.ToString();
			SqlCommand cm = new SqlCommand(cmd, sqlPracticeConnection);
			cm.Parameters.AddWithValue("@Code", ProviderID ?? "");

			// execute
			try
			{
				cm.Connection.Open();
				dr = cm.ExecuteReader();
				if(dr.Read())
				{
					// load inthe global information
					pi.ResourceCode = ProviderID;
					// First name is read from ordinal 3 and last name from ordinal 2.
					pi.ResourceFirstName = (dr.GetString(3));
					pi.ResourceLastName = (dr.GetString(2));
					pi.ResourceMiddleInitial = (dr.GetString(4));
					pi.ResourceCredentials="";
				}
				else
				{
					return false;
				}
			}
			catch (Exception e)
			{
				HL7Logging.WriteErrorLogFile("Error retrieving Provider: " + e.Message);
				return false;
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				cm.Connection.Close();
			}
			return true;
		}

		/// <summary>
		/// Throws when the patient row has no guarantor ID. With 1, the referenced patient is
		/// loaded root-only, and a missing chart number throws out of GetPatient to the caller.
		/// With 2, the Guarantor table is read.
		/// </summary>
		private void GetGuarantorRow(Patient.PatientTblRow prow, Patient.GuarantorTblRow grow, int iGuar)
		{
			string Guarantor = prow.Guarantor;
			if (Guarantor == "")
			{
				throw new HL7DBException("GetGuarantorRow failed.  Guarantor ID not present.  PatientID: " + prow.PatientID);
			}

			// set the common previous stuff
			grow.Birth_Date = DateTime.MinValue;
			grow.Sex = "U";
			grow.Social_Security = "";
			
			// data base lookup if needed
			switch (iGuar)
			{
				case 0: // 0 => patient is guarantor
					grow.GuarantorID = prow.PatientID;
					grow.Last_Name = prow.Last_Name;
					grow.First_Name = prow.First_Name;
					grow.Middle_Initial = prow.Middle_Initial;
					grow.Address_1 = prow.Address_1;
					grow.Address_2 = prow.Address_2;
					grow.City = prow.City;
					grow.State = prow.State;
					grow.Zip_Code = prow.Zip_Code;
					grow.Home_Phone = prow.Home_Phone;
					grow.Work_Phone = prow.Work_Phone;
					break;

				case 1: // 1 => guarantor is referred to by a patient ID
					Patient p = new Patient();
					// The root-only load does not follow the referenced patient's own guarantor.
					// This stops a chain of lookups, including one where two patients name each
					// other.
					GetPatient(Guarantor, true, p);
					Patient.PatientTblRow gprow = (Patient.PatientTblRow)p.PatientTbl.Rows[0];
					grow.GuarantorID = gprow.PatientID;
					grow.Last_Name = gprow.Last_Name;
					grow.First_Name = gprow.First_Name;
					grow.Middle_Initial = gprow.Middle_Initial;
					grow.Address_1 = gprow.Address_1;
					grow.Address_2 = gprow.Address_2;
					grow.City = gprow.City;
					grow.State = gprow.State;
					grow.Zip_Code = gprow.Zip_Code;
					grow.Home_Phone = gprow.Home_Phone;
					grow.Work_Phone = gprow.Work_Phone;
					p.Dispose();
					break;

				case 2: // 2 => guarantor information is in the guarantor table
					// GuarantorID has to be set before the call, because GetGuarantor reads the ID
					// to look up from the row.
					grow.GuarantorID = Guarantor;
					GetGuarantor(grow);
					break;
			}
		}

		/// <summary>
		/// Fills the name, address and phones from the Guarantor table. A missing row or a database
		/// error is thrown as an HL7DBException.
		/// </summary>
		private void GetGuarantor(Patient.GuarantorTblRow grow)
		{
			SqlDataReader dr = null;
			string GuarantorID = grow.GuarantorID;

			// verify the ID is a safe string
			Utils.VerifyIdentifier("GetGuarantor", GuarantorID);

			// create a select to retrieve the Guarantor information
			StringBuilder sb = new StringBuilder("SELECT ");
			sb.Append(HL7.Common.Utils.BuildColumnList(Enum.GetNames(typeof(GuarantorColumns))));
			sb.Append("FROM Guarantor where [Code] = @Code");
			string cmd = sb.ToString();
			SqlCommand cm = new SqlCommand(cmd, sqlPracticeConnection);
			cm.Parameters.AddWithValue("@Code", GuarantorID);

			// execute
			try
			{
				cm.Connection.Open();
				dr = cm.ExecuteReader();
				if(dr.Read())
				{
					// load in the Guarantor details
					grow.Last_Name = dr.GetString((int)GuarantorColumns.Last_Name);
					grow.First_Name = dr.GetString((int)GuarantorColumns.First_Name);
					grow.Middle_Initial = dr.GetString((int)GuarantorColumns.Middle_Initial);
					grow.Address_1 = dr.GetString((int)GuarantorColumns.Address_1);
					grow.Address_2 = dr.GetString((int)GuarantorColumns.Address_2);
					grow.City = dr.GetString((int)GuarantorColumns.City);
					grow.State = dr.GetString((int)GuarantorColumns.State);
					grow.Zip_Code = dr.GetString((int)GuarantorColumns.Zip_Code);
					grow.Home_Phone = Utils.HL7PhoneNumber(dr.GetString((int)GuarantorColumns.Home_Phone));
					grow.Work_Phone = Utils.HL7PhoneNumber(dr.GetString((int)GuarantorColumns.Work_Phone));
				}
				else
				{
					// Thrown inside the try block, so it is wrapped again by the catch below.
					throw new HL7DBException("Guarantor not found. ID:" + GuarantorID);
				}
			}
			catch(Exception e)
			{
				throw new HL7DBException("GetGuarantor", e);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				cm.Connection.Close();
			}
		}

		/// <summary>
		/// Returns the list of Patients
		/// </summary>
		public void GetPatientList(StringCollection Patients)
		{
			SqlDataReader dr = null;
			// Cleared first, so the collection holds only this query's chart numbers. If reading
			// fails partway, the numbers added before the failure stay in it.
			Patients.Clear();

			// create the select
			StringBuilder sb = new StringBuilder("SELECT [Chart Number] from Patient");
			string cmd = sb.ToString();
			SqlCommand cm = new SqlCommand(cmd, sqlPracticeConnection);

			// execute
			try
			{
				cm.Connection.Open();
				dr = cm.ExecuteReader();

				// iterate through the result set and build the patient list
				while(dr.Read()) 
				{
					// get the chart nu,ber
					string ChartNumber = dr.GetString(0);
					Patients.Add(ChartNumber);
				}
			}
			catch(Exception e)
			{
				throw new HL7DBException("GetPatientList", e);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				cm.Connection.Close();
			}
		}
	}
}
