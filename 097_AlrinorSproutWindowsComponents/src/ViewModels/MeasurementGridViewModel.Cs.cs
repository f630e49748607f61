namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using System;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Dom.Features;

    /// <summary>
    /// The base view model for all measurement type grids
    /// </summary>
    public partial class MeasurementGridViewModel : CodeInfoGridViewModel
    {
        #region Fields

        /// <summary>
        /// The code data
        /// </summary>
        private FastLazy<string> codeInfo;

        /// <summary>
        /// The condensed annotations.
        /// </summary>
        private FastLazy<string> condensedAnnotations;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementGridViewModel"/> class.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="domainObject">
        /// The managed object
        /// </param>
        /// <param name="dateTime">
        /// The date time.
        /// </param>
        protected MeasurementGridViewModel(
            DomainItemViewModelContext context, IDomainObject domainObject, DateTime dateTime)
            : base(context, domainObject, dateTime)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementGridViewModel"/> class.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="domainObject">
        /// The domain object.
        /// </param>
        protected MeasurementGridViewModel(DomainItemViewModelContext context, IDomainObject domainObject)
            : base(context, domainObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementGridViewModel"/> class.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="domainObject">
        /// The managed object
        /// </param>
        /// <param name="representation">
        /// The representation.
        /// </param>
        /// <param name="toolTip">
        /// The tool tip.
        /// </param>
        /// <param name="datetime">
        /// The datetime.
        /// </param>
        protected MeasurementGridViewModel(
            DomainItemViewModelContext context,
            IDomainObject domainObject,
            EntityRepresentation representation,
            string toolTip,
            DateTime datetime)
            : base(context, domainObject, representation, toolTip, datetime)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementGridViewModel"/> class.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="domainObject">
        /// The managed object
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="toolTip">
        /// The tool tip.
        /// </param>
        /// <param name="imageKey">
        /// The image key.
        /// </param>
        /// <param name="dateTime">
        /// The date time.
        /// </param>
        protected MeasurementGridViewModel(
            DomainItemViewModelContext context,
            IDomainObject domainObject,
            string name,
            string toolTip,
            string imageKey,
            DateTime dateTime)
            : base(context, domainObject, name, toolTip, imageKey, dateTime)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementGridViewModel"/> class.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="domainObject">
        /// The domain object.
        /// </param>
        /// <param name="label">
        /// The label.
        /// </param>
        /// <param name="toolTip">
        /// The tool tip.
        /// </param>
        /// <param name="imageKey">
        /// The image key.
        /// </param>
        protected MeasurementGridViewModel(
            DomainItemViewModelContext context,
            IDomainObject domainObject,
            string label,
            string toolTip,
            string imageKey)
            : base(context, domainObject, label, toolTip, imageKey)
        {
        }
        #endregion

        #region Public Properties


        /// <summary>
        /// Gets the code data.
        /// </summary>
        public string CodeInfo
        {
            get
            {
                // Both the field and its computed value may be null, and either case reads as an
                // empty string, so grid bindings never receive null.
                return this.codeInfo?.Value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets the condensed annotations.
        /// </summary>
        public string CondensedAnnotations
        {
            get
            {
                // Same null handling as CodeInfo: an unset field or a null computed value both
                // give an empty string.
                return this.condensedAnnotations?.Value ?? string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Resets this instance.
        /// </summary>
        protected virtual void Reset()
        {
            // The cached values are replaced before the base data is cleared, so nothing computed
            // from the old object is returned after a reset.
            this.codeInfo = FastLazy.Empty;
            this.condensedAnnotations = FastLazy.Empty;
            // Calls the base implementation directly, so this class's own SetData override does
            // not run and no code data is looked up for a null object.
            base.SetData(null);
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        protected override void SetData(IDomainObject domainObject)
        {
            // The base data is set first, so the base class holds the new object before the code
            // data is derived from it.
            base.SetData(domainObject);
            // Objects that are not measurements still get their base data set but leave the code
            // data as it was.
            var measurement = domainObject as IMeasurement;
            if (measurement != null)
            {
                // The code data comes from the measurement's target technical point, not from the
                // measurement itself.
                this.SetCodeData(measurement.TargetTechnicalPoint());
            }
        }
    }
}
