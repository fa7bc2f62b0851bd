// Stand-in for the practice-management system's password store. It gives the password listed
// in the program's settings under "WelnenixPassword <server>/<catalog>/<user>", and throws when
// none is listed.
using System;
using System.Configuration;

namespace HL7.Administration
{
	public class WelnenixDecrypt
	{
		public string GetPassword(string Server, string Catalog, string User)
		{
			string password = ConfigurationManager.AppSettings["WelnenixPassword " + Server + "/" + Catalog + "/" + User];
			if (password == null)
				throw new Exception("No password stored for " + User + " on " + Server + "/" + Catalog + ".");
			return password;
		}
	}
}
