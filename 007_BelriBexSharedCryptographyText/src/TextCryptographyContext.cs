namespace BelriBex.Shared.Cryptography.Text
{
    /// <summary>
    /// Decrypts text with the strategy it is given.
    /// </summary>
    public class TextCryptographyContext
    {
        private ITextCryptographyStrategy _strategy;

        public TextCryptographyContext(ITextCryptographyStrategy strategy)
        {
            _strategy = strategy;
        }

        public string Decrypt(string encryptedText)
        {
            return _strategy.Decrypt(encryptedText);
        }
    }
}
