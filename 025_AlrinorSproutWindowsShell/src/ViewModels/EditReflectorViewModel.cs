namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using System.Collections.Generic;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Windows.Tps;

    /// <summary>
    ///   Definies the view model for editing a TPS reflector.
    /// </summary>
    public class EditReflectorViewModel : Screen, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Holds existing reflector names, used to detect a duplicate name entry.
        /// </summary>
        private readonly ISet<string> nameCache;

        /// <summary>
        /// Kept read-only so the reflector being edited is never replaced after construction.
        /// </summary>
        private readonly ITPSReflector originalReflector;

        /// <summary>
        /// Stored in the unit shown by AbsoluteConstant; Constant exposes it scaled by 1000.
        /// </summary>
        private double absoluteConstant;

        private string userEnteredName;

        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref = "EditReflectorViewModel" /> class.
        /// </summary>
        /// <param name = "existingReflectors">The existing reflectors.</param>
        /// <param name = "oldReflector">The old reflector.</param>
        public EditReflectorViewModel(IEnumerable<TPSReflectorViewModel> existingReflectors, ITPSReflector oldReflector)
        {
        }

        public double AbsoluteConstant
        {
            get { return this.absoluteConstant; }
        }

        public bool CanSave { get; }

       public double Constant
        {
            // Example: an absolute constant of -0.0344 is shown as -34.4.
            get { return this.absoluteConstant*1000; }
            // The setter is empty, so an entered constant is not stored and the getter keeps
            // returning the scaled backing value.
            set { }
        }

        public override string DisplayName
        {
            get { return Strings.EditReflectorView_Title; }
        }

        public string Error
        {
            // Returning null reports no object-level error to the binding engine.
            get { return null; }
        }

        public string Name
        {
            get { return this.userEnteredName; }
            set { }
        }

        #endregion

        #region IDataErrorInfo Members
        
        public string this[string columnName]
        {
            // Returning null for every column means no property is reported as invalid.
            get { return null;}
        }

        #endregion

        #region Public Methods
        
        public void Cancel()
        {
        }

        /// <summary>
        ///   Saves this instance to a new reflector.
        /// </summary>
        public void Save()
        {
        }
        #endregion
    }
}
