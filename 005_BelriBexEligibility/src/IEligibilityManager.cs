using BelriBex.Common;
using BelriBex.Eligibility.Initializers;
using System;
using System.Runtime.InteropServices;

namespace BelriBex.Eligibility
{
    /// <summary>
    /// Interface for the Eligibility class
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("DF06C19C-077D-441d-A2D1-4681BD1E16CF")]
    public interface IEligibilityManager : IBelriBexErrorable
    {
        #region Eligibility Queries
        /// <summary>
        /// DispIds are what late-bound COM callers bind to, so existing numbers must stay the same
        /// across builds.
        /// </summary>
        [DispId(1)]
        int GetEligibilityEnrollmentStatus();

        #endregion

        #region Public Properties

        /// <summary>
        /// Assigning stores a copy, so later changes to the caller's initializer have no effect
        /// until it is assigned again.
        /// </summary>
        [DispId(2)]
        EligibilityInitializer EligibilityInit { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the current BelriBexError object, if any.
        /// </summary>
        [DispId(3)]
        BelriBexError Error { get; }

        /// <summary>
        /// Clears the current class of any error information
        /// </summary>
        [DispId(4)]
        void ClearError();

        /// <summary>
        /// Returns whether or not the class has any error information
        /// </summary>
        [DispId(5)]
        bool HasError { get; }

        #endregion
    }
}
