using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CP = BelriBex.Common;
using CPShared = BelriBex.Shared;
using CPWeb = BelriBex.Shared.Web.Services;
using BelriBex.ClaimsManagement.Initializers;
using BelriBex.Shared.Logging;
using BelriBex.Shared.Web;

namespace BelriBex.ClaimsManagement
{
    /// <summary>
    /// Manages interactions with the service approval web service
    /// </summary>    
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0C115522-BD56-44e7-8BDF-111130F91E81")]
    [ProgId("BelriBex.ClaimsManagement.ClaimsManager")]
    public class ClaimsManager : IClaimsManager
    {
        #region Private Members
        /// <summary>
        /// Bare class name used as the prefix of the code source, e.g.
        /// "ClaimsManager.GetAuthenticationStatus".
        /// </summary>
        private string _moduleName;
        private string _methodName;
        private string _codeSource;
        private ClaimsManagementInitializer _claimsManagementInitializer;
        private CP.BelriBexError _belriBexError;
        private CPWeb.eProductType _productType;
        #endregion

        #region Protected Properties
        /// <summary>
        /// Gets and sets the _moduleName field
        /// </summary>
        protected string ModuleName
        {
            get { return _moduleName; }
            set { _moduleName = value; }
        }

        /// <summary>
        /// Gets and sets the _methodName field
        /// </summary>
        protected string MethodName 
        {
            get { return _methodName; }
            // Setting the method name also rebuilds the code source, so errors raised afterwards
            // are tagged with this method.
            set { _methodName = value; SetCodeSource(_methodName); }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets/Sets the ClaimsManagementInitializer
        /// </summary>
        public ClaimsManagementInitializer ClaimsManagementInit
        {
            get 
            {
                return _claimsManagementInitializer;
            }

            set
            {
                // Cleared first so a null value leaves no initializer, while the product type
                // keeps whatever it held before.
                _claimsManagementInitializer = null;

                if (value != null)
                {
                    // CopyTo fills the null field with a new instance, so later changes to the
                    // caller's object are not seen here.
                    value.CopyTo(ref _claimsManagementInitializer);
                    switch (_claimsManagementInitializer.ApplicationID)
                    {
                        case "Medisoft":
                            _productType = CPWeb.eProductType.Medisoft;
                            break;
                        case "Lytec":
                            _productType = CPWeb.eProductType.Lytec;
                            break;
                        // Any application ID other than the two known names, including null, is
                        // treated as Medisoft.
                        default:
                            _productType = CPWeb.eProductType.Medisoft;
                            break;
                    }
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// ClaimsManager Constructor
        /// </summary>
        public ClaimsManager() :
            this(null) 
        {

        }
        
        /// <summary>
        /// ClaimsManager Constructor
        /// </summary>
        /// <param name="claimsManagementInitializer">The initializer that contains the connection
        /// strings to the databases to be accessed by the BelriBex.ClaimsManagement components.</param>
        public ClaimsManager(ClaimsManagementInitializer claimsManagementInitializer)
        {
            _moduleName = "ClaimsManager";
            _methodName = string.Empty;
            
            // Goes through the property so the copy and the product type mapping happen here too.
            ClaimsManagementInit = claimsManagementInitializer;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Calls the GetServiceApproval() method to find out the practice's service approval status.
        /// </summary>
        public Int32 GetAuthenticationStatus()
        {
            // Set first so any error recorded below carries this method in its code source.
            MethodName = "GetAuthenticationStatus";
            ServiceApprovalStatus status = ServiceApprovalStatus.STATUS_UNKNOWN_ERROR;
            // Returned unchanged when no initializer is set or the call throws; only the error
            // record tells those apart.
            Int32 response = (int)ServiceApprovalStatus.STATUS_UNKNOWN_ERROR;

            try
            {
                if (_claimsManagementInitializer != null)
                {
                    status = WebTasks.GetServiceApproval(_claimsManagementInitializer.PracticeTaxID, true, _productType);
                    // A plain unknown error from the service is remapped so callers can tell a
                    // completed call with no usable status from a call that never finished.
                    if (status == ServiceApprovalStatus.STATUS_UNKNOWN_ERROR)
                        status = ServiceApprovalStatus.STATUS_UNKNOWN_ERROR_STATUS_FAILED;
                    response = (int)status;
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; callers over COM see only the return value and
                // must check HasError.
                HandleException("Error occurred while retrieving Service Approval Status", ex);
            }

            return response;
        }
        #endregion

        #region Protected Methods
        protected void SetCodeSource(string methodName)
        {
            // Uses ModuleName as it is now, so changing ModuleName later does not update an
            // existing code source.
            _codeSource = string.Format("{0}.{1}", ModuleName, methodName);
        }

        protected void HandleException(string errorMessage)
        {
            HandleException(errorMessage, string.Empty);
        }

        /// <summary>
        /// Handles an error without an <see cref="Exception"/>.  Sets the
        /// <see cref="BelriBexError"/>.
        /// </summary>
        /// <param name="errorMessage">The error message to handle.</param>
        protected void HandleException(string errorMessage, string errorID)
        {
            HandleException(errorMessage, errorID, null);
        }

        /// <summary>
        /// Handles a <see cref="Exception"/>, then sets the
        /// <see cref="BelriBexError"/>.
        /// </summary>
        /// <param name="errorMessage">The error message to handle.</param>
        /// <param name="ex">An <see cref="Exception"/> that was caught.</param>
        protected void HandleException(string errorMessage, Exception ex)
        {
            HandleException(errorMessage, string.Empty, ex);
        }

        /// <summary>
        /// Handles a <see cref="Exception"/>
        /// </summary>
        /// <param name="errorMessage">The error message to handle.</param>
        /// <param name="ex">An <see cref="Exception"/> that was caught.</param>
        protected void HandleException(string errorMessage, string errorID, Exception ex)
        {
            // Replaces any earlier error rather than adding to it, so only the latest failure is
            // kept.
            _belriBexError = ExceptionHandler.ProcessException(ex, errorMessage, errorID, _codeSource);
        }
        #endregion

        #region IBelriBexErrorable Implementation

        public CP.BelriBexError Error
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
                // True from the first recorded error until ClearError is called; a successful call
                // does not clear it.
                bool hasError = false;

                if (_belriBexError != null)
                {
                    hasError = true;
                }

                return hasError;
            }
        }
        #endregion
    }
}
