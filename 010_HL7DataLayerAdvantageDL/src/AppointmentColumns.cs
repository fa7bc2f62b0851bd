/*
Data layer for Advantage-enterprise
ColumnIndex refers to the index in our DataSet of table.columns
*/
namespace HL7.DataLayer.AdvantageDL
{
    /// <summary>
    /// Values are column positions in the appointment table's DataSet columns, so order must match
    /// the query.
    /// </summary>
    public enum AppointmentColumns : int
    {
        ID			=0,		
        Date		=1,
        Start_Time  =2,
        Length		=3,		
        Provider	=4,	
        Chart_Number =5,	
        Reason_Code  =6,
        Note		=7,		
        User_Code   =8,
        Case_Number =9,
    }
}
