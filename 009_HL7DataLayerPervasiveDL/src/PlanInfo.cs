namespace HL7.DataLayer.PervasiveDL
{
	/// <summary>
	/// One insurance plan (LBPLAN row) as CPatientDemographics caches it by plan code.
	/// </summary>
	public class PlanInfo
	{
		public string Name;
		public string Address_1;
		public string Address_2;
		public string City;
		public string State;
		public string Zip_Code;
		public string Contact;
		public string Phone;
	}
}
