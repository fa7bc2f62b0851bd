using BelriBex.Common;
using BelriBex.Eligibility.Initializers;
using BelriBex.Shared.Logging;
using BelriBex.Shared.Web;
using BelriBex.Shared.Web.Services;
using System;
using System.Runtime.InteropServices;

namespace BelriBex.Eligibility
{
    /// <summary>
    /// Derived class for the EligibilityManager
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8E747790-7B3C-4f62-A09E-158AED32022F")]
    [ProgId("BelriBex.Eligibility.EligibilityManager")]
    public class EligibilityManager : IEligibilityManager
    {
        #region Private Fields

        string _moduleName;
        string _methodName;
        string _codeSource;

        EligibilityInitializer _eligibilityInitializer;
        BelriBexError _belriBexError;
        eProductType _productType;

        #endregion

        #region Protected Properties

        protected string ModuleName
        {
            get { return _moduleName; }
            set { _moduleName = value; }
        }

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
        /// Stores the initalizer used for each eligibility query.
        /// Value must be non null in order for queries to be successful.
        /// </summary>
        public EligibilityInitializer EligibilityInit
        {
            get { return _eligibilityInitializer; }
            set
            {
                // Cleared first so the copy below builds a fresh instance, and so a null value
                // leaves the manager with no initializer rather than the previous one.
                _eligibilityInitializer = null;

                // Make sure initializer is a valid reference to an initializer
                if (value != null)
                {
                    // Copy all members of the applied initializer
                    value.CopyTo(ref _eligibilityInitializer);
                    // Any application ID other than the two listed, including null or empty, falls
                    // back to Medisoft. A null assignment skips this switch and keeps the product
                    // type chosen earlier.
                    switch (_eligibilityInitializer.ApplicationID)
                    {
                        case "Medisoft": _productType = eProductType.Medisoft; break;
                        case "Lytec": _productType =  eProductType.Lytec; break;
                        default:
                            _productType = eProductType.Medisoft;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the current BelriBexError object, if any.
        /// </summary>
        public BelriBexError Error
        {
            get { return _belriBexError; }
        }

        /// <summary>
        /// Clears the current class of any error information
        /// </summary>
        public void ClearError()
        {
            // After this, HasError reports false until the next failure.
            _belriBexError = null;
        }

        /// <summary>
        /// Returns whether or not the class has any error information
        /// </summary>
        public bool HasError
        {
            get
            {
                bool hasError = false;

                if (_belriBexError != null)
                    hasError = true;

                return hasError;
            }
        }

        #endregion

        #region Public Methods

        public int GetEligibilityEnrollmentStatus()
        {
            // Set before the call so any recorded error carries
            // "Eligibility.GetEligibilityEnrollmentStatus" as its code source.
            MethodName = "GetEligibilityEnrollmentStatus";
            // Returned unchanged when the lookup throws; callers should check HasError rather than
            // rely on this value alone.
            int enrollmentStatus = -1;
            try
            {
                // Throws when no initializer has been assigned; that exception is caught below and
                // recorded as an error instead of reaching the COM caller.
                enrollmentStatus = WebTasks.GetEligibilityStatus(_eligibilityInitializer.PracticeTaxId, _productType); 
            }
            catch (Exception ex)
            {
                // Replaces any earlier error; a successful call does not clear a previous one.
                HandleException("Error occurred while retrieving Eligibility Service Enrollment Status", ex);
            }
            return enrollmentStatus;
        }
        #endregion


        #region Constructors


        /// <summary>
        /// COM activation needs a parameterless constructor; the initializer is then assigned
        /// through EligibilityInit.
        /// </summary>
        public EligibilityManager()
            : this(null)
        {
        }

        public EligibilityManager(EligibilityInitializer eligibilityInitializer)
        {
            _moduleName = "Eligibility";
            _methodName = String.Empty;

            // Goes through the property so the initializer is copied and the product type is set,
            // even when null is passed.
            EligibilityInit = eligibilityInitializer;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Creates the codesource property for the class
        /// </summary>
        /// <param name="methodName">Name of the method</param>
        protected void SetCodeSource(string methodName)
        {
            // Uses the current ModuleName, so changing ModuleName later affects only code sources
            // built after that point.
            _codeSource = ModuleName + '.' + methodName;
        }

        /// <summary>
        /// Instantiates an instance of the BelriBex error class and 
        /// populates it with the methodName, description and error id.
        /// </summary>
        /// <param name="errorMessage">The error description</param>
        protected void HandleException(string errorMessage)
        {
            HandleException(errorMessage, String.Empty);
        }

        /// <summary>
        /// Instantiates an instance of the BelriBex error class and 
        /// populates it with the methodName, description and error id.
        /// </summary>
        /// <param name="errorMessage">
        /// The error description
        /// </param>
        /// <param name="errorID">The error id</param>
        protected void HandleException(string errorMessage, string errorID)
        {
            HandleException(errorMessage, errorID, null);
        }

        /// <summary>
        /// Instantiates an instance of the BelriBex error class and 
        /// populates it with the methodName, description and error id.
        /// </summary>
        /// <param name="errorMessage">The error description</param>
        /// <param name="ex">
        /// Exception thrown to retrieve the inner exception and stack trace
        /// </param>
        protected void HandleException(string errorMessage, Exception ex)
        {
            HandleException(errorMessage, String.Empty, ex);
        }

        /// <summary>
        /// Instantiates an instance of the BelriBex error class and 
        /// populates it with the methodName, description and error id.
        /// </summary>
        /// <param name="errorMessage">The error description</param>
        /// <param name="errorID">The error id</param>
        /// <param name="ex">
        /// Exception thrown to retrieve the inner exception and stack trace
        /// </param>
        protected void HandleException(string errorMessage, string errorID, Exception ex)
        {
            // Every overload ends here; ex may be null and errorID may be empty.
            _belriBexError = ExceptionHandler.ProcessException(ex, errorMessage, errorID, _codeSource);
        }

        #endregion
    }
}
