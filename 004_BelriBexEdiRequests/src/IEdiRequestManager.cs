using System.Runtime.InteropServices;

using BelriBex.Common;

namespace BelriBex.Edi.Requests
{
    /// <summary>
    /// The GUID and IDispatch kind fix the COM identity that late-bound clients resolve; changing
    /// either breaks existing callers.
    /// </summary>
    [Guid("2B8E0347-93C1-487e-A5C3-158201947271"),
     InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]

    // Our interface must inherit from IBelriBexErrorable

    public interface IEdiRequestManager: IBelriBexErrorable
    {
        // AddRequest
        [DispId(1)]
        void AddRequest(EdiRequest ediRequest);

        // RequestCount
        [DispId(2)]
        int RequestCount { get; }

        // RemoveRequest()
        [DispId(3)]
        EdiRequest RemoveRequest();

        // RemoveRequest(requestIndex)
        [DispId(4)]
        EdiRequest RemoveRequest(int requestIndex);

        // ClearRequests
        [DispId(5)]
        int ClearRequests();

        // MoveFirstRequest
        [DispId(6)]
        void MoveFirstRequest();

        // MoveNextRequest
        [DispId(7)]
        void MoveNextRequest();

        // CurrentRequest
        [DispId(8)]
        EdiRequest CurrentRequest { get; }

        // GetRequest
        [DispId(9)]
        EdiRequest GetRequest(int requestIndex);

        // SendRequests
        [DispId(10)]
        void SendRequests();

        // Inherited from IBelriBexErrorable
        [DispId(11)]
        BelriBexError Error { get; }

        /// <summary>
        /// Redeclared from IBelriBexErrorable so these members get fixed DispIds on this
        /// interface.
        /// </summary>
        [DispId(12)]
        void ClearError();

        [DispId(13)]
        bool HasError { get; }

        /// <summary>
        /// Appended as DispId 14 after the error members; existing DispIds 1 to 13 keep their
        /// numbers for late-bound callers.
        /// </summary>
        [DispId(14)]
        void AddRequestUsingInitializer(BelriBexInitializer ediInitializer);
    }
}
