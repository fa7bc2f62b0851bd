/*
Data layer for Advantage-enterprise
ColumnIndex refers to the index in our DataSet of table.columns
*/
namespace HL7.DataLayer.AdvantageDL
{
    /// <summary>
    /// Provider column positions, Last_Name at 0 through Credentials at 3.
    /// </summary>
    enum ProviderColumns : int
    {
        Last_Name 		= 0,
        First_Name		= 1,
        Middle_Initial 	= 2,
        Credentials		= 3
    }
}
