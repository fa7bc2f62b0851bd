// Stand-in for the licence service that registers a connection for its target system. The
// service and its key format are not in this code, so this stand-in refuses every connection.
using System;
using HL7.Common;

namespace HL7.DataLayer.DLMain
{
	public class CRegistration
	{
		public bool Invoke(eTargetSystem Target, string Catalog)
		{
			return false;
		}
	}
}
