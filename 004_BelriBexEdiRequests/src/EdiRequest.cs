using System.Runtime.InteropServices;

using BelriBex.Common;

namespace BelriBex.Edi.Requests
{
    /// <summary>
    /// The base of the requests that IEdiRequestManager holds: the error members are kept here,
    /// each kind of request builds, sends and reads its own.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class EdiRequest : IEdiRequest
    {
        protected BelriBexError _belriBexError;

        public abstract IBelriBexInitializer EdiInitializer { get; set; }

        public abstract bool HasBeenSent { get; }

        public abstract void Send();

        public abstract string Result { get; }

        public abstract string GetRequest(string format);

        public abstract string GetResponse(string format);

        [ComVisible(false)]
        public abstract int BatchID { get; set; }

        public BelriBexError Error
        {
            get { return _belriBexError; }
        }

        public void ClearError()
        {
            _belriBexError = null;
        }

        public bool HasError
        {
            get
            {
                bool hasError = false;

                if (_belriBexError != null)
                {
                    hasError = true;
                }

                return hasError;
            }
        }
    }
}
