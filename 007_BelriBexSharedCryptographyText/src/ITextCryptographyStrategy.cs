/*
 * Encrypts and decrypts text as strings; TextCryptographyContext calls only Decrypt.
 */
namespace BelriBex.Shared.Cryptography.Text
{
    public interface ITextCryptographyStrategy
    {
        string Encrypt(string decryptedText);

        string Decrypt(string encryptedText);
    }
}
