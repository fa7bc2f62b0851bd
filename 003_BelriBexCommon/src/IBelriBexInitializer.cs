/*
 * Declares the dispatch interface through which COM clients fill in a processing context
 * (application, practice, user, connection strings, serial number, build phase and version) and
 * then check it. Error, ClearError and HasError repeat the IBelriBexErrorable members under their
 * own dispatch IDs 9 to 11. Members marked ComVisible(false) have no dispatch ID and are reachable
 * only from .NET.
 */
using System;

namespace BelriBex.Common
{
	/// <summary>
    /// IBelriBexInitializer
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("57B6B63E-C192-4d9f-A3D0-82BEC342952B")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IBelriBexInitializer : IBelriBexErrorable
	{
		//	1
		[System.Runtime.InteropServices.DispId(1)]
		string ApplicationID {get; set;}

		//	2
		[System.Runtime.InteropServices.DispId(2)]
		string PracticeID {get; set;}

		//	3
		[System.Runtime.InteropServices.DispId(3)]
		string UserName {get; set;}

		//	4
		[System.Runtime.InteropServices.DispId(4)]
		string SharedDBConnectionString {get; set;}

		//	5
		[System.Runtime.InteropServices.DispId(5)]
		string PracticeDBConnectionString {get; set;}

		//	6
		[System.Runtime.InteropServices.DispId(6)]
		string SerialNumber {get; set;}

		//	7
		[System.Runtime.InteropServices.DispId(7)]
		string BuildPhase {get; set;}

		//	8
		[System.Runtime.InteropServices.DispId(8)]
		Boolean IsValid();
		
		//	9
		[System.Runtime.InteropServices.DispId(9)]
		BelriBexError Error {get;}

		//	10
		[System.Runtime.InteropServices.DispId(10)]
		void ClearError();

		//	11
		[System.Runtime.InteropServices.DispId(11)]
		Boolean HasError {get;}

		/// <summary>
		/// In BelriBexInitializer this copies the eight settable context values onto init, but not
		/// the error or ValidationErrorMessage.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]	
		void CopyTo(ref IBelriBexInitializer init);

		//	12
		[System.Runtime.InteropServices.DispId(12)]
		Boolean ValidateDBConnectionStrings();

		[System.Runtime.InteropServices.ComVisible(false)]	
		BelriBex.Shared.DataAccess.DatabaseProvider GetDatabaseProvider();

		//	13 - an ApplicationVersion is 10.xx.xxx
		[System.Runtime.InteropServices.DispId(13)]
		string ApplicationVersion {get; set;}

		/// <summary>
		/// This is derived from ApplicationID and ApplicationVersion rather than set directly, so
		/// it has no setter.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]	
		string ApplicationDataDirectory {get;}

		[System.Runtime.InteropServices.ComVisible(false)]	
		string ValidationErrorMessage {get; set;}

	}
}
