/*
 * Defines the dispatch interface for the claims management initializer, which carries the settings
 * that a claims manager copies before it asks the approval service for the practice's status.
 */
using System;
using System.Runtime.InteropServices;

using CP = BelriBex.Common;

namespace BelriBex.ClaimsManagement.Initializers
{
    /// <summary>
    /// The interface definition the illustrates the data contained in the ClaimsManagementInitializer.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)] 
    [Guid("D1AE4A02-D282-4b70-9403-AC87857581F1")]
    public interface IClaimsManagementInitializer : CP.IBelriBexInitializer
    {
        /// <summary>
        /// Kept out of COM; the implementation creates the target when it is null, then copies the
        /// base settings and the tax ID.
        /// </summary>
        [ComVisible(false)]
        void CopyTo(ref ClaimsManagementInitializer init);

        /// <summary>
        /// The claims manager maps this value to a product type, and unknown values fall back to
        /// the first product.
        /// </summary>
        [DispId(1)]
        string ApplicationID
        {
            get;
            set;
        }

        [DispId(2)]
        string PracticeID
        {
            get;
            set;
        }

        [DispId(3)]
        string UserName
        {
            get;
            set;
        }

        [DispId(4)]
        string SharedDBConnectionString
        {
            get;
            set;
        }

        [DispId(5)]
        string PracticeDBConnectionString
        {
            get;
            set;
        }

        [DispId(6)]
        string SerialNumber
        {
            get;
            set;
        }

        [DispId(7)]
        string BuildPhase
        {
            get;
            set;
        }
        
        /// <summary>
        /// The Practice's Tax ID.
        /// </summary>
        [DispId(8)]
        string PracticeTaxID
        {
            get;
            set;
        }

        /// <summary>
        /// The implementation reports false when the application ID is blank after trimming.
        /// </summary>
        [DispId(9)]
        bool IsValid();

        [DispId(10)]
        CP.BelriBexError Error
        {
            get;
        }

        [DispId(11)]
        void ClearError();

        [DispId(12)]
        bool HasError
        {
            get;
        }
    }
}
