/*
 * Declares delegate signatures: five carry a connection ID, one carries an error-status string and
 * one carries message, trigger and action details; only RegisterDelegate returns a value.
 */
using System;

namespace HL7.Administration.UserControls
{
	// Delegates
	public delegate void ErrorStatusDelegate( string ErrorStatus );
	public delegate void EditDelegate( int ConnectionID );
	public delegate void DeleteDelegate( int ConnectionID );
	public delegate bool RegisterDelegate( int ConnectionID );
	public delegate void EnableConnectionDelegate( int ConnectionID , bool Enable );
	public delegate void ManageErrorDelegate( int ConnectionID );
	public delegate void ActionChangeDelegate( int MessageID , string TriggerID , string Action );
}
