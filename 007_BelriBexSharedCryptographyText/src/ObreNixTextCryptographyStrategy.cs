/*
 * Decrypts text through an external decryption routine, either in one plain pass or in two passes
 * whose second pass can use a numeric key. The key is stored as encrypted text. Every change to
 * that text or to the style re-derives the numeric key through SetCryptographyKey. That method
 * decrypts the key only for double-pass style with a non-empty key, and otherwise stores -1.
 * Decrypt then picks the single or double path from the current style.
 */
using System;

using BelriBex.Shared.Utilities;

namespace BelriBex.Shared.Cryptography.Text
{
    /// <summary>
    /// This class is used for text cryptography operations.
    /// It will have no dependency on the obrenix text file infrastructure (it will not know anything about 
    /// how text files are structured) 
    /// </summary>
    public class ObreNixTextCryptographyStrategy : ITextCryptographyStrategy
    {
        private CryptographyStyle _cryptographyStyle;
        /// <summary>
        /// Never set directly: it holds -1 when no key applies, or else the parsed value of the
        /// decrypted key text.
        /// </summary>
        private int _cryptographyKey = 0;
        private string _encryptedCryptographyKey;

        /// <summary>
        /// An empty key with single-pass style, so the key resolves to -1 and Decrypt makes one
        /// plain pass.
        /// </summary>
        public ObreNixTextCryptographyStrategy() : this(string.Empty, CryptographyStyle.SinglePassEncryption) { }
        /// <summary>
        /// Double-pass style with the given key; a non-empty key is decrypted and parsed here, so
        /// bad key text throws FormatException from the constructor.
        /// </summary>
        public ObreNixTextCryptographyStrategy(string encryptedKey) : this(encryptedKey, CryptographyStyle.DoublePassEncryption) { }

        public readonly int NoEncryptionKeyUsed = -1;

        private ObreNixTextCryptographyStrategy(string encryptedKey, CryptographyStyle cryptographyStyle)
        {
            _cryptographyStyle = cryptographyStyle;
            _encryptedCryptographyKey = encryptedKey;
            SetCryptographyKey();
        }

        public int CryptographyKey
        {
            get { return _cryptographyKey; }
        }

        /// <summary>
        /// Set the value of the Key property
        /// </summary>
        /// <remarks>Be sure to set the CryptographyStyle property if you want
        /// a SinglePassEncryption or DoublePassEncryption.</remarks>
        public string EncryptedCryptographyKey
        {
            get { return _encryptedCryptographyKey; }
            set 
            { 
                _encryptedCryptographyKey = value;
                // Decrypts at once, so under double-pass style invalid key text throws from this
                // setter.
                SetCryptographyKey();                
            }
        }

        public CryptographyStyle CryptographyStyle
        {
            get { return _cryptographyStyle; }
            set 
            { 
                _cryptographyStyle = value;
                // Switching to single pass drops the key to -1; switching to double pass decrypts
                // the stored key text and may throw.
                SetCryptographyKey();                
            }
        }

        #region ITextCryptographyStrategy Members

        public string Encrypt(string decryptedText)
        {
            throw new InvalidOperationException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Decrypt the text
        /// </summary>
        public string Decrypt(string encryptedText)
        {
            string returnValue = string.Empty;

            // Any style other than double-pass falls through to the single plain pass.
            if (_cryptographyStyle == CryptographyStyle.DoublePassEncryption)
            {
                returnValue = DoublePassDecryption(encryptedText);
            }
            else
            {
                returnValue = SinglePassDecryption(encryptedText);
            }

            return returnValue;
        }

        #endregion

        /// <summary>
        /// The key text goes through two plain passes and must then parse as a 32-bit integer; key
        /// text that decrypts to "42" gives 42. Only FormatException is rewrapped, so an
        /// out-of-range number surfaces as OverflowException from Int32.Parse.
        /// </summary>
        private int DecryptKey(string encryptedKey)
        {
            string cryptographyKeyAsText = string.Empty;
            int cryptographyKey = 0;

            try
            {
                cryptographyKeyAsText = DoublePassDecryption(encryptedKey, false);
                cryptographyKey = Int32.Parse(cryptographyKeyAsText);
            }
            catch (FormatException ex)
            {
                throw new FormatException("Encryption key was invalid", ex);
            }
            
            return cryptographyKey;
        }

        /// <summary>
        /// True only for double-pass style with a non-empty key; the key must not be null, since
        /// Equals is called on it.
        /// </summary>
        private bool UseEncryptionKey(string encryptionKey, CryptographyStyle cryptographyStyle)
        {
            bool returnValue = false;
            bool keyExists = !encryptionKey.Equals(string.Empty);
            bool doublePassDecryption = (cryptographyStyle == CryptographyStyle.DoublePassEncryption);

            if (doublePassDecryption)
            {
                returnValue = keyExists;
            }

            return returnValue;
        }

        private void SetCryptographyKey()
        {
            const int noEncryptionKeyUsed = -1;

            bool encryptionKeySpecified = UseEncryptionKey(_encryptedCryptographyKey, _cryptographyStyle);

            if (encryptionKeySpecified)
            {
                _cryptographyKey = DecryptKey(_encryptedCryptographyKey);
            }
            else
            {
                // Same -1 value as the public NoEncryptionKeyUsed field.
                _cryptographyKey = noEncryptionKeyUsed;
            }
        }

        /// <summary>
        /// Double pass decryption of the text.
        /// <remarks> Double pass decryption uses the CryptographyKey if it is specified.
        /// </remarks>
        /// </summary>
        private string DoublePassDecryption(string encryptedText)
        {
            return DoublePassDecryption(encryptedText, true);
        }

        /// <summary>
        /// Double pass decryption of the text.
        /// </summary>
        private string DoublePassDecryption(string encryptedText, bool useKeyOnSecondPass)
        {
            string decryptedText = string.Empty;

            if (useKeyOnSecondPass)
            {
                decryptedText = EDIDecryption.Decrypt_Text_With_Key(SinglePassDecryption(encryptedText), _cryptographyKey);
            }
            else 
            {
                decryptedText = SinglePassDecryption(SinglePassDecryption(encryptedText));
            }
            
            return decryptedText;
        }

        /// <summary>
        /// Single pass decryption of the text.  
        /// </summary>
        private string SinglePassDecryption(string encryptedText)
        {
            string decryptedText = EDIDecryption.Decrypt_Text(encryptedText);                
            return decryptedText;
        }
  
    }
}
