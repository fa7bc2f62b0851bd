/*
Data layer for Advantage-enterprise
ColumnIndex refers to the index in our DataSet of table.columns
*/
namespace HL7.DataLayer.AdvantageDL
{
    /// <summary>
    /// Each value is a column position in the case table.
    /// </summary>
    enum CaseColumns : int
    {
        Chart_Number		= 0,
        Case_Number		=1,
        Guarantor			=2,
        /// <summary>
        /// The three carrier, policy, start, end and group slots run 1,2,3 in adjacent positions,
        /// e.g. second carrier is 4.
        /// </summary>
        Insurance_Carrier__0_1 =3,
        Insurance_Carrier__0_2 =4,
        Insurance_Carrier__0_3 =5,
        Policy_Number__0_1 =6,
        Policy_Number__0_2 =7,
        Policy_Number__0_3 =8,
        Policy__0_1_Start_Date =9,
        Policy__0_2_Start_Date =10,
        Policy__0_3_Start_Date =11,
        Policy__0_1_End_Date =12,
        Policy__0_2_End_Date =13,
        Policy__0_3_End_Date =14,
        Group_Number__0_1 =15,
        Group_Number__0_2 =16,
        Group_Number__0_3 =17,
        /// <summary>
        /// Positions after the policy blocks shift if a slot is added or removed.
        /// </summary>
        Date_Modified      =18,
        Referring_Provider =19,
        Assigned_Provider  =20
    }
}
