using System;

namespace BelriBex.Shared.Logging
{
    /// <summary>
    /// LogFile class
    /// </summary>
    /// <remarks>
    /// This class allows you to store into a text file
    /// </remarks>
    public class LogFile
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public LogFile()
        {
            _timestamp = true;
            // An empty FilePath setting falls back to the common application data folder.
            if (Properties.Settings.Default.FilePath.Length > 0)
            {
                _filePath = Properties.Settings.Default.FilePath;
            }
            else
            {
                // Assign the default file path.
                _filePath =
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }

            if (Properties.Settings.Default.FileName.Length > 0)
            {
                _fileName = Properties.Settings.Default.FileName;
            }
            else
            {
                // Generate a unique file name.
                _fileName = Guid.NewGuid().ToString() + ".log";
            }
        }

        /// <summary>
        /// filePath is taken as given. Only the file name falls back to the setting or a GUID.
        /// </summary>
        public LogFile(string filePath)
        {
            _timestamp = true;
            _filePath = filePath;

            if (Properties.Settings.Default.FileName.Length > 0)
            {
                _fileName = Properties.Settings.Default.FileName;
            }
            else
            {
                // Generate a unique file name.
                _fileName = Guid.NewGuid().ToString() + ".log";
            }
        }

        public LogFile(string filePath, string fileName)
        {
            _timestamp = true;
            _filePath = filePath;
            _fileName = fileName;
        }

        /// <summary>
        /// LogFile ctor
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <param name="timestamp"></param>
        public LogFile(string filePath, string fileName, bool timestamp)
        {
            // This is the only constructor that lets timestamp be false; the others always set it
            // to true.
            _filePath = filePath;
            _fileName = fileName;
            _timestamp = timestamp;
        }

        private string _fileName;
        private string _filePath;
        private bool _timestamp;

        /// <summary>
        /// Get/Set the current path of the LogFile instance.
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        /// <summary>
        /// Get/Set the current file name of the LogFile instance.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Get/Set attribute of the LogFile instance to timestamp or not
        /// all its messages recorded into the file.  
        /// Default is true.
        /// </summary>
        public bool Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
    }
}
