using System;

namespace HL7.DataLayer.PervasiveDL
{
	/// <summary>
	/// One active coverage (MSPATINS row) with its insured party, as CPatientDemographics caches it
	/// by account number and submission order.
	/// </summary>
	public class InsuranceInfo
	{
		public string PlanCode;
		public DateTime CardEffectDate;
		public DateTime CardTermDate;
		public string GroupPolNumber;
		public string GroupName;
		public string PolicyNumber;
		public string InsuredID;
		public string InsuredFirstName;
		public string InsuredLastName;
		public string InsuredMiddleInit;
		public string Address_1;
		public string Address_2;
		public string City;
		public string State;
		public string Zip_Code;
		public DateTime BirthDate;
		public string Sex;
	}
}
