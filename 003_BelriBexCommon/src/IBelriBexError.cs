using System;

namespace BelriBex.Common
{
	/// <summary>
	/// Summary description for IBelriBexError.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("54A4DE99-A7F3-41f8-AA41-E7463FDDC944")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IBelriBexError
	{
		//	1
		[System.Runtime.InteropServices.DispId(1)]
		string ErrorMessage {get; set;}

		//	2
		[System.Runtime.InteropServices.DispId(2)]
		string ErrorID {get; set;}

		//	3
		[System.Runtime.InteropServices.DispId(3)]
		string Source {get; set;}

		//	4
		[System.Runtime.InteropServices.DispId(4)]
		string ExceptionMessage {get;}	// CONCAT(Exception.Message, " - ", Exception.StackTrace) 

		//	5
		[System.Runtime.InteropServices.DispId(5)]
		string StackTrace {get;}

	}
}
