using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CP = BelriBex.Common;

namespace BelriBex.ClaimsManagement.Initializers
{
    /// <summary>
    /// A class used to initialize the claims management components.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DBCC2935-21A9-447a-823C-F53BF36802D1")]
    [ProgId("BelriBex.ClaimsManagement.Initializers.ClaimsManagementInitializer")]
    public class ClaimsManagementInitializer : CP.BelriBexInitializer,
        IClaimsManagementInitializer
    {
        #region Private Members
        /// <summary>
        /// Sent to the approval service to identify the practice.
        /// </summary>
        private string _practiceTaxID;
        #endregion

        #region Public Properties
        /// <summary>
        /// Indicates the Practice's Tax ID
        /// </summary>
        public string PracticeTaxID
        {
            get
            {
                return _practiceTaxID;
            }

            set
            {
                _practiceTaxID = value;
            }
        }        
        #endregion

        #region Constructors
        /// <summary>
        /// ClaimsManagementInitializer constructor
        /// </summary>
        public ClaimsManagementInitializer()
        {
            // Starts empty rather than null so reads and copies of a fresh initializer do not
            // return null.
            _practiceTaxID = string.Empty;
        }

        /// <summary>
        /// ClaimsManagementInitializer constructor
        /// </summary>
        /// <param name="applicationId">Name of the application that initialized this class.</param>
        /// <param name="practiceTaxId">The Practice's Tax ID.</param>
        public ClaimsManagementInitializer(string applicationId, string practiceTaxId)
        {
            // Sets the base ApplicationID property; the manager maps this value to a product type.
            this.ApplicationID      = applicationId;
            this._practiceTaxID   = practiceTaxId;
        }
        #endregion

        #region IInitializer Implementation
        /// <summary>
        /// Checks the validity of the initializer.
        /// </summary>
        /// <returns>true if valid; false otherwise.</returns>
        public override bool IsValid()
        {
            // MethodName and HandleException here belong to the base initializer, not the manager.
            MethodName = "IsValid";
            bool blnIsValid = false;

            try
            {
                if (BaseInitializerIsValid())
                {
                    blnIsValid = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception while validating counts as invalid, and the details are kept in
                // the error record instead of being thrown.
                HandleException("Error occurred while validating the initializer.", ex);
            }
            return blnIsValid;
        }
        #endregion

        #region IClaimsManagementInitializer Members
        /// <summary>
        /// Copies the given initializer to the destination initializer.
        /// </summary>
        /// <param name="init">A destination initializer.</param>
        [ComVisibleAttribute(false)]
        public void CopyTo(ref ClaimsManagementInitializer init)
        {
            // A null destination is replaced with a new instance, and the caller's reference is
            // updated through ref.
            if (init == null)
            {
                init = new ClaimsManagementInitializer();
            }

            // Passed through the base interface type so the base fields are copied into the same
            // object.
            CP.IBelriBexInitializer ICpInit = init;
            base.CopyTo(ref ICpInit);

            // The base copy does not cover the tax ID, so it is copied separately here.
            init.PracticeTaxID = PracticeTaxID;
        }
        #endregion

        #region Protected Methods
        protected bool BaseInitializerIsValid()
        {
            bool blnIsValid = true;

            // Only the application ID is checked, and it must not be blank after trimming. A null
            // ID makes Trim throw, which IsValid reports as invalid.
            bool blnEmptyAppID = this._applicationID.Trim().Equals(string.Empty);

            if (blnEmptyAppID)
            {
                blnIsValid = false;
            }

            return blnIsValid;
        }
        #endregion
    }
}
