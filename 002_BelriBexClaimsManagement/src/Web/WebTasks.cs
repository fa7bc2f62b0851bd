using BelriBex.Shared.Web.Services;

namespace BelriBex.Shared.Web
{
    /// <summary>
    /// Calls to the service that grants practices the claims and eligibility services.
    /// </summary>
    public class WebTasks
    {
        public static ServiceApprovalStatus GetServiceApproval(string taxId, bool option, eProductType productType)
        {
            return (ServiceApprovalStatus)new ServiceApprovalService().GetServiceApproval(taxId, option, productType);
        }

        public static int GetEligibilityStatus(string taxId, eProductType productType)
        {
            return new ServiceApprovalService().GetEligibilityStatus(taxId, productType);
        }
    }
}
