using System;

namespace BelriBex.Shared.Logging
{
    /// <summary>
    /// Possible exception severity types for LogMessage message type 
    /// </summary>
    /// <remarks>
    /// There shouldn't be a reason for the following List to grow.
    /// </remarks>
    public enum MessageType
    {
        /// <summary>
        /// Exception severity type for purely informational messages.
        /// </summary>
        Info = 0,
        /// <summary>
        /// Exception severity type for exceptions/messages of a warning in nature.
        /// </summary>
        Warning = 1,
        /// <summary>
        /// Exception severity type for exceptions/messages encountered by an application which do not necessarily stop it from running.
        /// </summary>
        /// <remarks>
        /// Lower severity messages should be used to tie down higher severity issues encountered.
        /// </remarks>
        Error = 2,
    }
}
