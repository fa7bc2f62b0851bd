/*
Data layer for Advantage-enterprise
ColumnIndex refers to the index in our DataSet of table.columns
*/
namespace HL7.DataLayer.AdvantageDL
{
    /// <summary>
    /// Column positions in the patient table's DataSet columns; values must stay contiguous from 0
    /// to 15.
    /// </summary>
    public enum PatientColumns : int
    {
        Chart_Number 			= 0,
        Last_Name				= 1,
        First_Name				= 2,
        Middle_Initial			= 3,
        Street_1				= 4,
        Street_2				= 5,
        City					= 6,
        State 					= 7,
        Zip_Code				= 8,
        Phone_1					= 9,
        Phone_2					= 10,
        Social_Security_Number	= 11,
        /// <summary>
        /// Name kept as the column stands; position 12 sits between Social_Security_Number and Sex.
        /// </summary>
        Patient_ID__0_2			= 12,
        Sex						= 13,
        Date_of_Birth			=14,
        Assigned_Provider		= 15,
    }
}
