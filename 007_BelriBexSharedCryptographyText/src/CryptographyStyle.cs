/*
 * Choice between encrypting text in one pass or in two.
 */
namespace BelriBex.Shared.Cryptography.Text
{
    public enum CryptographyStyle
    {
        SinglePassEncryption,
        DoublePassEncryption
    }
}
