using System.Collections.Generic;

namespace HL7.Administration {
	#region Protocol Ref
	/// <summary>
	/// Describe the error codes used by the APIs
	/// </summary>
	internal enum PvErrors {
		/// <summary>
		/// Values are fixed codes exchanged with the protocol API and must not be renumbered. For
		/// example, 0x1b59 is 7001. New members need explicit values.
		/// </summary>
		P_OK = 0 ,
		P_E_INVALID_HANDLE = 0x1b59 ,
		P_E_NULL_PTR = 0x1b5a ,
		P_E_BUFFER_TOO_SMALL = 0x1b5b ,
		P_E_FAIL = 0x1b5c ,
		P_E_INVALID_DATA_TYPE = 0x1b5d ,
		P_E_OUT_OF_RANGE = 0x1b5e ,
		P_E_INVALID_SELECTION = 0x1b5f ,
		P_E_INVALID_SEQUENCE = 0x1b60 ,
		P_E_DATA_UNAVAILABLE = 0x1b61 ,
		P_E_INVALID_CLIENT = 0x1b62 ,
		P_E_ACCESS_RIGHT = 0x1b63 ,
		P_E_DUPLICATE_NAME = 0x1b64 ,
		P_E_NOT_EXIST = 0x1b65 ,
		P_E_NOT_INITED = 0x1b66 ,
		P_E_FILE_NOT_OPEN = 0x1b67 ,
		P_E_DICTIONARY_ALREADY_EXISTS = 0x1b68 ,
		P_E_SHARED_DDF_EXIST = 0x1b69 ,
		P_E_INVALID_NAME = 0x1b6a ,
		P_E_DSN_ALREADY_EXIST = 0x1b6b ,
		P_E_DSN_DOES_NOT_EXIST = 0x1b6c ,
		P_E_INVALID_OPEN_MODE = 0x1b6d ,
		P_E_COMPONENT_NOT_LOADED = 0x1b6e ,
		P_E_DICT_IN_USE = 0x1b6f ,
		P_E_INVALID_DATABASE_TYPE = 0x1b70 ,
		/// <summary>
		/// The license codes jump past gaps (0x1b70 to 0x1b97, 0x1bbe to 0x1bc4), so no value can
		/// be derived from its neighbour.
		/// </summary>
		P_E_LIC_MAX_USERS = 0x1b97 ,
		P_E_NO_LICENSE_OBTAINED = 0x1b98 ,
		P_E_NO_PRODUCT_OBTAINED = 0x1b99 ,
		P_E_LIC_INVALID_CHARACTER = 0x1bbd ,
		P_E_LIC_TYPE_ILLEGAL = 0x1bbe ,
		P_E_LIC_KEY_LENGTH = 0x1bc4 ,
		P_E_LIC_NOT_FOUND = 0x1bc5 ,
		P_E_LIC_EXPIRED = 0x1bc6 ,
		P_E_LIC_TIMEBOMB = 0x1bc7 ,
		P_E_LIC_ALREADY_INSTALLED = 0x1bc8 ,
		P_E_LIC_INVALID = 0x1bc9 ,
		P_E_LIC_E_INVALID_PRODUCT = 0x1bcb ,
		P_E_SERVER_NOT_RUNNING = 0x1bce ,
		P_E_LOCAL_SERVER_NOT_RUNNING = 0x1bcf ,
		P_E_LICENSE_NOT_REMOVABLE = 0x1bd0 ,
		P_E_LIC_NO_ACTIVE_LICENSE = 0x1bd2
	}
	#endregion

	#region presize Ref
	/// <summary>
	/// Describe the List of result codes used by the presize
	/// components
	/// </summary>
	internal enum pResultCodes
	{
		/// <summary>
		/// OK
		/// </summary>
		PCM_Success	=	0,
		/// <summary>
		/// Unexpected error occurred
		/// </summary>
		PCM_errFailed,
		/// <summary>
		/// Error occurred when memory allocation failed
		/// </summary>
		PCM_errMemoryAllocation,
		/// <summary>
		/// Error occurred when dictionary is not found
		/// </summary>
		PCM_errDictionaryNotFound,
		/// <summary>
		/// Error occurred when the dictionary is already opened
		/// </summary>
		PCM_errDictionaryAlreadyOpen,
		/// <summary>
		/// Error occurred when dictionary is had not been open
		/// </summary>
		PCM_errDictionaryNotOpen,
		/// <summary>
		/// Error occurred when an invalid dictionary handle was used
		/// </summary>
		PCM_errInvalidDictionaryHandle,
		/// <summary>
		/// Error occurred when the specified table is not found
		/// </summary>
		PCM_errTableNotFound,
		/// <summary>
		/// Error occurred when the specified table name is invalid
		/// </summary>
		PCM_errInvalidTableName,
		/// <summary>
		/// Error occurred when the specified column name is invalid
		/// </summary>
		PCM_errInvalidColumnName,
		/// <summary>
		/// Error occurred when the specified data type is invalid
		/// </summary>
		PCM_errInvalidDataType,
		/// <summary>
		/// Error occurred when the specified column name is duplicated
		/// </summary>
		PCM_errDuplicateColumnName,
		/// <summary>
		/// Error occurred when the specified data size was invalid
		/// </summary>
		PCM_errInvalidDataSize,
		/// <summary>
		/// Error occurred when the specified order of the column was invalid
		/// </summary>
		PCM_errInvalidColumnOrder,
		/// <summary>
		/// Error occurred when the specified index name is invalid
		/// </summary>
		PCM_errInvalidIndexName,
		/// <summary>
		/// Error occurred when the specified column name was not found
		/// </summary>
		PCM_errColumnNotFound,
		/// <summary>
		/// Error occurred when the number of specified segments exceeded
		/// </summary>
		PCM_errTooManySegments,
		/// <summary>
		/// Error occurred when the sting size was invalid
		/// </summary>
		PCM_errStringTooShort,
		/// <summary>
		/// Error occurred when dictionary name already exists
		/// </summary>
		PCM_errDictionaryAlreadyExists,
		/// <summary>
		/// Error occurred when dictionary path is invalid
		/// </summary>
		PCM_errDirectoryError,
		/// <summary>
		/// Error occurred when the session
		/// security failed
		/// </summary>
		PCM_errSessionSecurityError,
		/// <summary>
		/// Error occurred when the same table is already
		/// exists
		/// </summary>
		PCM_errDuplicateTable,
		/// <summary>
		/// Error occured when the specified index name already
		/// exists
		/// </summary>
		PCM_errDuplicateIndex,
		/// <summary>
		/// Error occurred when the Incremental Structure Revision
		/// was not supported
		/// </summary>
		PCM_errISRNotSupported,
		/// <summary>
		/// THIS message must be the last message
		/// change this message if any modification has done
		/// Otherwise the system may crash
		/// </summary>
		PCM_errLast
	}
	#endregion

	/// <summary>
	/// Receives the state the application is moving into.
	/// </summary>
	public delegate void dSetApplicationState( eApplicationState State );
	/// <summary>
	/// Members take implicit values 0 to 9 in declaration order. Inserting a member shifts every
	/// later value, which matters wherever a state is stored or compared as a number.
	/// </summary>
	public enum eApplicationState
	{
		Ready ,
		Configuring ,
		NewConnection ,
		ConnectionList ,
		ConnectionEdit ,
		ConnectionProtocolEdit ,
		ErrorManagement ,
		Reports
		,
		ReportsOutbound ,
		ReportsInbound
	};
}
