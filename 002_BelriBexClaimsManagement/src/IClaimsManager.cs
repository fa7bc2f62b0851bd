/*
 * Exposes the claims manager to COM clients through late-bound dispatch, with a fixed dispatch ID
 * per member that callers bind to by number.
 */
using System;
using System.Runtime.InteropServices;
using CP = BelriBex.Common;
using CPInit = BelriBex.ClaimsManagement.Initializers;

namespace BelriBex.ClaimsManagement
{
    /// <summary>
    /// Interface for the ClaimsManager class.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("BB644EFC-BA86-4dda-BB52-D28E664913F1")]
    public interface IClaimsManager : CP.IBelriBexErrorable
    {
        /// <summary>
        /// Returns a ServiceApprovalStatus value as an integer, or the unknown-error value when no
        /// initializer has been set.
        /// </summary>
        [DispId(1)]
        Int32 GetAuthenticationStatus();

        [DispId(2)]
        CPInit.ClaimsManagementInitializer ClaimsManagementInit
        {
            get;
            set;
        }

        [DispId(3)]
        CP.BelriBexError Error
        {
            get;
        }

        [DispId(4)]
        void ClearError();

        [DispId(5)]
        bool HasError
        {
            get;
        }
    }
}
