using BelriBex.Common;
using System;
using System.Runtime.InteropServices;

namespace BelriBex.Eligibility.Initializers
{
    /// <summary>
    /// Derived class for the EligibilityInitializer
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1E09282C-577C-4c3e-B70B-D937F9B861AC")]
    [ProgId("BelriBex.Eligibility.Initializers.EligibilityInitializer")]
    public class EligibilityInitializer : BelriBexInitializer, IEligibilityInitializer
    {
        #region Private Fields

        private string _practiceTaxId;

        #endregion

        #region Public Properties

        public string PracticeTaxId
        {
            get { return _practiceTaxId; }
            set { _practiceTaxId = value; }
        }

        #endregion

        #region Constructors

        public EligibilityInitializer()
        {
            // Starts empty so IsValid reports false until a tax ID is supplied.
            _practiceTaxId = string.Empty;
        }

        public EligibilityInitializer(string practiceTaxId)
        {
            // Does not set a default, so a null argument leaves the tax ID null and makes IsValid
            // fail through its catch block.
            PracticeTaxId = practiceTaxId;
        } 

        #endregion

        #region Public Methods

        /// <summary>
        /// Validates the initializer object explicitly and implicitly.
        /// </summary>
        /// <returns>True if valid, otherwise false</returns>
        public override bool IsValid()
        {
            MethodName = "IsValid";
            bool valid = false;

            try
            {
                if (BaseInitializerIsValid())
                {
                    // Only the empty string is rejected; a tax ID made of spaces still counts as
                    // valid.
                    if (!_practiceTaxId.Equals(string.Empty))
                    {
                        valid = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A null tax ID or application ID ends up here, and the method returns false with
                // the error recorded.
                HandleException("Error occurred while validating the initializer.", ex);
            }

            return valid;
        }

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
        public void CopyTo(ref EligibilityInitializer init)
        {
            // Allocates a target when given null, so the caller's reference points to a new
            // instance when this returns.
            if (init == null)
            {
                init = new EligibilityInitializer();
            }

            // The base copy takes the interface type by ref, so a local of that type is needed;
            // init already refers to the same object.
            IBelriBexInitializer ICpInit = init;
            base.CopyTo(ref ICpInit);

            // Copied after the base members, which only covers the shared initializer fields.
            init.PracticeTaxId = this.PracticeTaxId;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Validates the base initializer of the object explicitly and
        /// implicitly.
        /// </summary>
        /// <returns>True if valid, otherwise false</returns>
        protected bool BaseInitializerIsValid()
        {
            bool valid = true;

            // Trimmed, so an application ID made only of whitespace counts as missing.
            if (_applicationID.Trim().Equals(string.Empty))
            {
                valid = false;
            }

            return valid;
        }

        #endregion
    }
}
