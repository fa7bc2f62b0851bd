using BelriBex.Common;
using System;
using System.Runtime.InteropServices;


namespace BelriBex.Eligibility.Initializers
{
    /// <summary>
    /// A dispatch-only interface, so scripting and late-bound clients resolve members through the
    /// DispIds below.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("A90C6C54-9FD5-4144-B1D3-ED20466BB03F")]
    public interface IEligibilityInitializer : IBelriBexInitializer
    {
        /// <summary>
        /// Chooses the product edition for eligibility lookups and must be non-blank for IsValid to
        /// pass.
        /// </summary>
        [DispId(1)]
        string ApplicationID { get; set; }

        [DispId(2)]
        string PracticeID { get; set; }

        [DispId(3)]
        string UserName { get; set; }

        [DispId(4)]
        string SharedDBConnectionString { get; set; }

        [DispId(5)]
        string PracticeDBConnectionString { get; set; }

        [DispId(6)]
        string SerialNumber { get; set; }

        [DispId(7)]
        string BuildPhase { get; set; }

        /// <summary>
        /// True only when ApplicationID is non-blank and PracticeTaxId is non-empty; returns false
        /// on failure with the error recorded.
        /// </summary>
        [DispId(8)]
        bool IsValid();

        [DispId(9)]
        BelriBexError Error { get; }

        [DispId(10)]
        void ClearError();

        [DispId(11)]
        bool HasError { get; }

        /// <summary>
        /// Added as DispId 12 after the base members, so the existing ids 1 to 11 keep their
        /// meaning for current callers.
        /// </summary>
        [DispId(12)]
        string PracticeTaxId { get; set; }

        /// <summary>
        /// Copies all members of the current object to the object
        /// passed into the method.  If the object is not instantiated an
        /// instance of the object will be instantiated and then had all
        /// of the current objects members copied from the current object.
        /// </summary>
        /// <param name="init">
        /// Reference to an EligibilityInitializer object to copy
        /// the current object properties to.
        /// </param>
        [ComVisible(false)]
        void CopyTo(ref EligibilityInitializer init);


    }
}
