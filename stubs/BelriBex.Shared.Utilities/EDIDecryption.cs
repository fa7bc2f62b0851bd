// Stand-in for the maker's text cipher. Its algorithm is not in this code and is not invented
// here: both calls return the text they are given, so stored values must be plain text.
namespace BelriBex.Shared.Utilities
{
    public static class EDIDecryption
    {
        public static string Decrypt_Text(string encryptedText)
        {
            return encryptedText;
        }

        /// <summary>
        /// key -1 means no key; the key is not used either way.
        /// </summary>
        public static string Decrypt_Text_With_Key(string encryptedText, int key)
        {
            return encryptedText;
        }
    }
}
