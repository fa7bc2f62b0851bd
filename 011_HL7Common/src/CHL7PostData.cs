/*
 * Holds one charge transaction as plain public fields, with each string starting as "" so that an
 * unset text field reads as "" rather than null.
 */
using System;

namespace HL7.Common
{
	/// <summary>
	/// A charge transaction received over HL7 and posted back to the practice system.
	/// </summary>
	public class CHL7PostData
	{
		public string szChartNumber = "";
		public string szLastName = "";
		public string szFirstName = "";
		public string szHL7ID = "";
		public string szProvider = "";
		public string szDiagnosis1 = "";
		public string szDiagnosis2 = "";
		public string szDiagnosis3 = "";
		public string szDiagnosis4 = "";
		public string szDiagnosis5 = "";
		public string szDiagnosis6 = "";
		public string szDiagnosis7 = "";
		public string szDiagnosis8 = "";
		public string szTranCode = "";
		public string szMod1 = "";
		public string szMod2 = "";
		public string szMod3 = "";
		public string szMod4 = "";
		public string szSocialSecurity = "";
		public string szFacility = "";
		/// <summary>
		/// DateFrom and BirthDate have no initializer, so they stay DateTime.MinValue until set;
		/// Units and Order likewise start at 0.
		/// </summary>
		public DateTime DateFrom;
		public DateTime BirthDate;
		public double Units;
		public int Order;
	}
}
