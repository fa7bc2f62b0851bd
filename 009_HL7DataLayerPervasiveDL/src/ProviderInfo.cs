namespace HL7.DataLayer.PervasiveDL
{
	/// <summary>
	/// One provider's code, credentials and name parts, as CPatientDemographics reads and caches them.
	/// </summary>
	public class ProviderInfo
	{
		public string ResourceCode;
		public string ResourceCredentials;
		public string ResourceFirstName;
		public string ResourceLastName;
		public string ResourceMiddleInitial;
	}
}
