using System;
using System.IO;

namespace BelriBex.Shared.Logging
{
    /// <summary>
    /// LogToFile Class
    /// </summary>
    public sealed class LogToFile
    {
        #region Functions
        private delegate void AddMessageDelegate(LogMessage message);

        /// <summary>
        /// Indexed by the MessageType value: Info 0 gives "[I]", Warning 1 gives "[W]", Error 2
        /// gives "[E]". Any enum value above 2 throws IndexOutOfRangeException when the message is
        /// written.
        /// </summary>
        private string[] _messageTypeFlags = { "[I]", "[W]", "[E]" };
        #endregion

        #region Fields and Properties
        private LogFile _logFile;
        private static LogToFile _instance;
        private static readonly object _syncRoot = new Object();

        private string _defaultLogDir;

        /// <summary>
        /// Get/Set the properties of the current LogFile instance.
        /// </summary>
        public LogFile LogFile
        {
            get { return _logFile; }
            set { _logFile = value; }
        }

        /// <summary>
        /// Returns an instance to LogToFile
        /// </summary>
        public static LogToFile Instance
        {
            // Double-checked locking: the lock is taken only while the instance is still null, and
            // the second check stops two threads from each creating one.
            get
            {
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new LogToFile();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Get/Set the name of the log directory.
        /// </summary>
        /// <remarks>
        /// The default log directory is \Documents and Settings\All Users\Application Data\SynoLin\
        /// </remarks>
        public string DefaultLogDir
        {
            get { return _defaultLogDir; }
            set { _defaultLogDir = value; }
        }
        #endregion

        private LogToFile()
        {
            // Set the DefaultLogDir
            _defaultLogDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SynoLin";
        }

        /// <summary>
        /// The file is opened in append mode for every message and closed again, and it is created
        /// if it is missing. Its directory must already exist, or File.Open throws.
        /// </summary>
        private void WriteMessage(LogMessage message, LogFile logFile)
        {
            // Add Log to file. One lock serves every LogFile, so two instances naming the same
            // file never write at once.
            lock (_syncRoot)
            {
                using (StreamWriter writer = new StreamWriter(File.Open(logFile.FilePath + "\\" + logFile.FileName, FileMode.Append, FileAccess.Write)))
                {
                    // DateTime.Now.ToString() uses the current culture, so the timestamp format
                    // depends on the machine settings.
                    string timestamp = logFile.Timestamp ? System.DateTime.Now.ToString() + ": " : "";
                    writer.WriteLine(timestamp + _messageTypeFlags[(int)message.MessageType] + " " + message.MessageText);
                    // The blank line separates one entry from the next.
                    writer.WriteLine();
                }

            }
        }

        /// <summary>
        /// Adds a LogMessage to the log file.
        /// </summary>
        /// <param name="message">
        /// Message to be saved to the log file.
        /// </param>
        public void AddMessage(LogMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            // Pre-set conditions
            if (String.IsNullOrEmpty(message.MessageText))
            {
                return;
            }

            // Add message over Logger instance
            LogFile logFile = _logFile;
            if (logFile == null)
            {
                // Created only on first use, under the lock, and kept after that. A GUID-named
                // default file is therefore generated once and reused for the rest of the process.
                lock (_syncRoot)
                {
                    if (_logFile == null)
                    {
                        _logFile = new LogFile();
                    }
                    logFile = _logFile;
                }
            }

            WriteMessage(message, logFile);
        }

        /// <summary>
        /// Adds a LogMessage to the log file.
        /// </summary>
        /// <param name="message">
        /// Message to be saved to the log file.
        /// </param>
        /// <param name="logFile">
        /// LogFile instance
        /// </param>
        /// <remarks>
        /// This method allows you to pass in a LogFile instance.  If you've already set the properties
        /// for this instance, you can pass in the same instance
        /// to log multiple exceptions/messages to the log file.  This will derive in better 
        /// performance by not having to recreate a new object everytime an 
        /// exception or message is logged.
        /// </remarks>
        public void AddMessage(LogMessage message, LogFile logFile)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (logFile == null)
            {
                throw new ArgumentNullException("logFile");
            }

            // Pre-set conditions
            if (String.IsNullOrEmpty(message.MessageText))
            {
                return;
            }

            // This replaces the shared LogFile, so later calls to AddMessage(message) also write
            // to this file.
            _logFile = logFile;

            WriteMessage(message, logFile);
        }
    }
}
