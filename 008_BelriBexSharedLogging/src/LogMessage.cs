using System;

namespace BelriBex.Shared.Logging
{
    /// <summary>
    /// LogMessage class
    /// </summary>
    public class LogMessage
    {
        private string _messageText;
        private MessageType _messageType;

        /// <summary>
        /// Get/Set the type of the message; (i.e., MessageType.Info, MessageType.Warning, MessageType.Error)
        /// </summary>
        public MessageType MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }

        /// <summary>
        /// Get/Set the text of the message to be logged.
        /// </summary>
        public string MessageText
        {
            get { return _messageText; }
            set { _messageText = value; }
        }

        /// <summary>
        /// Default ctor initializes Text to empty and type to MessageType.Info
        /// </summary>
        public LogMessage()
        {
            // Empty text makes AddMessage skip this message until MessageText is set.
            _messageText = String.Empty;
            _messageType = MessageType.Info;
        }

        /// <summary>
        /// MessageText ctor
        /// </summary>
        /// <param name="messageText">
        /// Message text
        /// 
        /// MessageType initializes to MessageType.Info.
        /// </param>
        public LogMessage(string messageText)
        {
            // The type is not assigned here, so it keeps the enum default of 0, which is
            // MessageType.Info.
            this._messageText = messageText;
        }

        /// <summary>
        /// Fully loaded ctor
        /// </summary>
        /// <param name="messageText">
        /// Message text
        /// </param>
        /// <param name="messageType">
        /// Message type.  May be MessageType.Info, MessageType.Warning, MessageType.Error
        /// </param>
        public LogMessage(string messageText, MessageType messageType)
        {
            // MessageType picks the severity flag written before the text, so it must be a defined
            // value from 0 to 2.
            this._messageText = messageText;
            this._messageType = messageType;
        }
    }
}
