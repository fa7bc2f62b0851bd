/*
Data layer for Advantage-enterprise
ColumnIndex refers to the index in our DataSet of table.columns
*/
namespace HL7.DataLayer.AdvantageDL
{
    /// <summary>
    /// Column positions for recurring appointment rows; values 0 to 13 must match the query's
    /// column order.
    /// </summary>
    public enum RepeatAppointmentColumns : int
    {
        ID			=0,		
        Start_Date	=1,		
        End_Date	=2,		
        Time		=3,		
        Length		=4,		
        Chart_Number=5,	
        Provider	=6,		
        Resource	=7,		
        Reason_Code	=8,	
        Note		=9,		
        Unit		=10,		
        Skips		=11,		
        Day			=12,
        User_Code	=13,
    }
}
