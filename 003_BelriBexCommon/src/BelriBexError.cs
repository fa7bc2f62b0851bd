/*
 * Holds one error record: a message, an ID, a source and an optional exception, which COM callers
 * read through the IBelriBexError dispatch interface. It is built either empty, with every string
 * empty and no exception, or with all four values at once, which is the form
 * BelriBexInitializer.HandleException uses. ExceptionMessage and StackTrace derive text from the
 * stored exception and give empty strings when there is none.
 */
using System;

namespace BelriBex.Common
{
	/// <summary>
	/// Summary description for BelriBexError.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("E7733EDD-3AB9-4108-9CB6-1939116BA4D2")]
	[System.Runtime.InteropServices.ProgId("BelriBex.Common.BelriBexError")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class BelriBexError : IBelriBexError
	{
		private string _errorMessage;
		private string _errorID;
		private string _source;
		private System.Exception _exception;
		#region Constructor - BelriBexError

		public BelriBexError()
		{
			_errorMessage = String.Empty;
			_errorID = String.Empty;
			_source = String.Empty;
			_exception = null;
		}

		/// <summary>
		/// Values are stored as given, so a null message, ID or source stays null rather than
		/// becoming empty.
		/// </summary>
		public BelriBexError(string errorMessage, string errorID, string source, System.Exception exception)
		{
			_errorMessage = errorMessage;
			_errorID = errorID;
			_source = source;
			_exception = exception;
		}
		#endregion
		#region IBelriBexError Members

		//	1
		public string ErrorMessage 
		{
			get
			{
				return _errorMessage;
			}

			set
			{
				_errorMessage = value;
			}
		}

		//	2
		public string ErrorID 
		{
			get
			{
				return _errorID;
			}

			set
			{
				_errorID = value;
			}
		}

		//	3
		public string Source 
		{
			get
			{
				return _source;
			}

			set
			{
				_source = value;
			}

		}

		//	4
		public string ExceptionMessage
		{
			get
			{
				string message = String.Empty;
				// This is empty when no exception was attached. Otherwise it is the message, then
				// " - ", then the stack trace, with a further " - " and the inner exception's message
				// added only when an inner exception exists.
				if(_exception != null)
				{
					string innerExceptionMessage = String.Empty;
					if(_exception.InnerException != null)
					{
						innerExceptionMessage = " - " + _exception.InnerException.Message;
					}
					message = _exception.Message + " - " + _exception.StackTrace + innerExceptionMessage;
				}
				return message;
			}
		}

		//	5
		public string StackTrace
		{
			get
			{
				string stackTrace = String.Empty;
				if(_exception != null)
				{
					// An exception that was never thrown has a null stack trace, and this returns
					// it as an empty string.
					stackTrace = _exception.StackTrace != null ? _exception.StackTrace : String.Empty;
				}
				return stackTrace;
			
			}	
		}

		/// <summary>
		/// Hidden from COM, so COM clients reach the exception only through ExceptionMessage and
		/// StackTrace.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]	
		public System.Exception Exception
		{
			get
			{
				return _exception; 
			}
			set
			{
				_exception = value;
			}
		}
		#endregion
	}
}
