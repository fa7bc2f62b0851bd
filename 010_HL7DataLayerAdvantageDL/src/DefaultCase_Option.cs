namespace HL7.DataLayer.AdvantageDL
{
    /// <summary>
    /// The practice's [Case Default] option in MWOPT: which case GetPatient takes when a patient
    /// has several.
    /// </summary>
    public enum DefaultCase_Option : int
    {
        DefaultCaseNone,
        DefaultCaseLatestModified,
        DefaultCaseLowestNo,
        DefaultCaseHighestNo
    }
}
