using System;
using System.Text;
using BelriBex.Common;

namespace BelriBex.Shared.Logging
{
    /// <summary>
    /// Summary description for ExceptionHandler
    /// </summary>
    public class ExceptionHandler
    {
        /// <summary>
        /// Only static members are used, so the private constructor stops the class from being
        /// instantiated.
        /// </summary>
        private ExceptionHandler()
        {
        }

        private delegate void ExceptionHandlerDelegate(Exception e);

        /// <summary>
        /// Creates a new instance of the BelriBexError object and initializes the Exception property
        /// based on the passed-in <paramref name="exception"/> caught by a client.  The new BelriBexError 
        /// object is passed to the LogException method in a synchronous way to log the exception in the log file.
        /// </summary>
        /// <param name="exception">
        /// An exception caught by a client.
        /// </param>
        /// <returns>
        /// A BelriBexError object containing the details of the exception caught
        /// by the client.
        /// </returns>
        public static BelriBexError ProcessException(Exception exception)
        {
            BelriBexError belriBexError = new BelriBexError();
            belriBexError.Exception = exception;
            // Logging runs synchronously before the record is returned. If the file write throws,
            // the exception reaches the caller and no BelriBexError is returned.
            LogException(BuildErrorMessage(belriBexError));

            return belriBexError;
        }

        /// <summary>
        /// Creates a new instance of the BelriBexError object and initializes the Exception, ErrorMessage, 
        /// ErrorID, and Source properties based on the passed-in
        /// <paramref name="exception"/>, <paramref name="errorMessage"/>, <paramref name="errorID"/>,
        /// and <paramref name="source"/>.  The new BelriBexError object is 
        /// passed to the LogException method in a synchronous way to log the exception in the log file.
        /// </summary>
        /// <param name="exception">
        /// An exception caught by a client.
        /// </param>
        /// <param name="errorMessage">
        /// An error message from a client.
        /// </param>
        /// <param name="errorID">
        /// A unique identifier for the error caught.
        /// </param>
        /// <param name="source">
        /// The source of the error; e.g., i.e., RI.Common.
        /// </param>
        /// <returns>
        /// A BelriBexError object containing the details of the exception caught
        /// by the client.
        /// </returns>
        public static BelriBexError ProcessException(Exception exception, string errorMessage,
            string errorID, string source)
        {
            BelriBexError belriBexError = new BelriBexError();
            belriBexError.Exception = exception;
            belriBexError.ErrorMessage = errorMessage;
            belriBexError.ErrorID = errorID;
            belriBexError.Source = source;
            LogException(BuildErrorMessage(belriBexError));

            return belriBexError;
        }

        /// <summary>
        /// Creates a new instance of the BelriBexError object and 
        /// initializes the ErrorMessage, ErrorID, and Source
        /// properties based on the
        /// passed-in <paramref name="errorMessage"/> , <paramref name="errorID"/>, and
        /// <paramref name="source"/> parameters.  The new BelriBexError object is 
        /// passed to the LogException method in a synchronous way to log the exception in the log file.
        /// </summary>
        /// <param name="errorMessage">
        /// An error message from a client.
        /// </param>
        /// <param name="errorID">
        /// A unique identifier for the error caught.
        /// </param>
        /// <param name="source">
        /// The source of the error; i.e., RI.Common.
        /// </param>
        /// <returns>
        /// A BelriBexError object containing the details of the exception caught
        /// by the client.
        /// </returns>
        public static BelriBexError ProcessException(string errorMessage,
            string errorID, string source)
        {
            // Exception stays null here, so BuildErrorMessage leaves out the exception class,
            // message and stack trace lines.
            BelriBexError belriBexError = new BelriBexError();
            belriBexError.ErrorMessage = errorMessage;
            belriBexError.ErrorID = errorID;
            belriBexError.Source = source;
            LogException(BuildErrorMessage(belriBexError));

            return belriBexError;
        }

        /// <summary>
        /// Builds one record: a blank line, three "Application Error" lines, optional exception
        /// lines, then a newline. Null ID, message or source concatenate as empty text, so the
        /// label is still written.
        /// </summary>
        private static string BuildErrorMessage(BelriBexError belriBexError)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(Environment.NewLine);
            sb.Append("Application Error ID: " + belriBexError.ErrorID + Environment.NewLine);
            sb.Append("Application Error Message: " + belriBexError.ErrorMessage + Environment.NewLine);
            sb.Append("Application Error Source: " + belriBexError.Source + Environment.NewLine);

            if (belriBexError.Exception != null)
            {
                sb.Append("Exception class: " + belriBexError.Exception.GetType().ToString() + Environment.NewLine);
                sb.Append("Exception message: " + GetExceptionStack(belriBexError.Exception) + Environment.NewLine);
                sb.Append("Stack Trace: ");
                // StackTrace is null for an exception that was never thrown. Appending null adds
                // nothing, so the record then ends at "Stack Trace: ".
                sb.Append(belriBexError.Exception.StackTrace);
            }

            // The leading and trailing newlines set this record apart from the timestamp prefix
            // and from the next entry.
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        private static void LogException(string error)
        {
            // All three ProcessException overloads write through the one shared LogToFile, so they
            // use whatever LogFile it currently holds.
            LogToFile logEngine = LogToFile.Instance;
            LogMessage logMessage = new LogMessage(error, MessageType.Error);
            logEngine.AddMessage(logMessage);
        }

        /// <summary>
        /// Joins the messages of the exception and all its inner exceptions, outermost first.
        /// Example: outer "Load failed" wrapping "File missing" gives "Load failed" and "File
        /// missing" on separate lines.
        /// </summary>
        private static string GetExceptionStack(Exception e)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(e.Message);

            while (e.InnerException != null)
            {
                e = e.InnerException;

                sb.Append(Environment.NewLine);
                sb.Append(e.Message);
            }

            // Trim removes leading or trailing whitespace, including the line break left when the
            // innermost message is empty.
            return sb.ToString().Trim();
        }
    }
}
