using System;

namespace BelriBex.Common
{
	/// <summary>
	/// Summary description for IBelriBexErrorable.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("66123936-9B94-4e4a-A79D-415B10F6786C")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IBelriBexErrorable
	{
		//	1
		[System.Runtime.InteropServices.DispId(1)]
		BelriBexError Error {get;}

		//	2
		[System.Runtime.InteropServices.DispId(2)]
		void ClearError();

		//	3
		[System.Runtime.InteropServices.DispId(3)]
		Boolean HasError {get;}
		
	}
}
