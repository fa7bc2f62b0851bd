// Stand-in for the licence service that checks Concept registration keys. The key format and
// the service are not in this code, so this stand-in refuses at every step: no key has a valid
// format, so none is stored, and the practice is never registered.
using System;
using Microsoft.Win32;

namespace HL7.DataLayer.DLMain
{
	public enum eRegistrationCount
	{
		IS_REGISTERED,
		AT_MAXIMUM,
		EXPIRED,
		NOT_REGISTERED
	}

	public class CConceptRegistration
	{
		public string m_Email = "";
		public int m_Count = 0;

		public bool ValidateFormat(string Key)
		{
			return false;
		}

		public eRegistrationCount CheckRegistrationLimit()
		{
			return eRegistrationCount.NOT_REGISTERED;
		}

		/// <summary>
		/// The key the licence dialog stored, or "".
		/// </summary>
		public string GetLicenseKey()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Concept");
			object value = (key == null) ? null : key.GetValue("CMLicense");
			return (value == null) ? "" : value.ToString();
		}
	}
}
