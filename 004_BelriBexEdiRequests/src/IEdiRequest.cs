using System.Runtime.InteropServices;

// The following using statement allows our interface to access BelriBex
// error handling.

using BelriBex.Common;

namespace BelriBex.Edi.Requests
{
    // The following attributes make our interface visible to a COM object.

    [Guid("04C20709-9EB5-49be-A309-0AD7058956C3"),
     InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]

    // Our interface must inherit from IBelriBexErrorable

    public interface IEdiRequest: IBelriBexErrorable
    {
        // Properties

        // EdiInitializer
        [DispId(1)]
        IBelriBexInitializer EdiInitializer { get; set; }

        // .NET code can set BatchId and read HasBeenSent property

        // HasBeenSent
        [DispId(2)]
        bool HasBeenSent { get; }

        // Methods

        // Send
        [DispId(3)]
        void Send();

        // Result
        [DispId(4)]
        string Result { get; }

        // GetRequest
        [DispId(5)]
        string GetRequest(string format);

        // GetResponse
        [DispId(6)]
        string GetResponse(string format);

        // Error(inherited from IBelriBexErrorable)
        [DispId(7)]
        BelriBexError Error { get; }

        // ClearError(inherited from IBelriBexErrorable)
        [DispId(8)]
        void ClearError();

        // HasError(inherited from IBelriBexErrorable)
        [DispId(9)]
        bool HasError { get; }

        // .NET code can set BatchId but VB6 cannot
        [ComVisible(false)]
        int BatchID { get; set; }
    }
}
