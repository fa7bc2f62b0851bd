// Stand-in for the web-service proxy of the sign-in/billing service that grants practices the
// claims and eligibility services. No such service can be reached here, so every practice is
// answered not approved (0) and not enrolled (0); only the tests set other answers.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("HL7.Tests")]

namespace BelriBex.Shared.Web.Services
{
    public enum eProductType
    {
        Medisoft,
        Lytec
    }

    public class ServiceApprovalService
    {
        internal static int ApprovalAnswer = 0;
        internal static int EnrollmentAnswer = 0;

        public int GetServiceApproval(string taxId, bool option, eProductType productType)
        {
            return ApprovalAnswer;
        }

        public int GetEligibilityStatus(string taxId, eProductType productType)
        {
            return EnrollmentAnswer;
        }
    }
}
