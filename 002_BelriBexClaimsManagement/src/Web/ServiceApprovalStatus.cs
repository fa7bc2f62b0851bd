namespace BelriBex.Shared.Web
{
    /// <summary>
    /// A practice's approval for the services, as the approval service answers it; other
    /// answers pass through as their numbers.
    /// </summary>
    public enum ServiceApprovalStatus
    {
        STATUS_UNKNOWN_ERROR = -1,
        STATUS_UNKNOWN_ERROR_STATUS_FAILED = -2
    }
}
