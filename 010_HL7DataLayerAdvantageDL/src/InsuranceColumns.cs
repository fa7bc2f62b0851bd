/*
Data layer for Advantage-enterprise
ColumnIndex refers to the index in our DataSet of table.columns
*/
namespace HL7.DataLayer.AdvantageDL
{
    /// <summary>
    /// Positions of insurance carrier columns in the DataSet.
    /// </summary>
    enum InsuranceColumns : int
    {
        Name 			= 0,
        Street_1		= 1,
        Street_2		= 2,
        City			= 3,
        State 			= 4,
        Zip_Code		= 5,
        Phone			= 6,
        Contact			= 7,
    }
}
