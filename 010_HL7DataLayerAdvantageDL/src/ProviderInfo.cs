/*
 * Plain holder for one provider's code, credentials and name parts; each public field stays null
 * until a caller assigns it.
 */
namespace HL7.DataLayer.AdvantageDL
{
    public class ProviderInfo
    {
        #region Constructors and Deinitializers
        public ProviderInfo()
        {
        }
        #endregion

        #region Properties
        public string ResourceCode;
        public string ResourceCredentials;
        public string ResourceFirstName;
        public string ResourceLastName;
        public string ResourceMiddleInitial;
        #endregion
    }
}
