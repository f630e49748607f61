namespace Alrinor.Sprout.Dom.Windows.Analysis
{
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Analysis;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.Linq;
    using System.Windows.Markup;

    /// <summary>
    /// Defines an instance of a <see cref="TimeSeriesPointParameter" /> object.
    /// </summary>
    [MetadataType(typeof(TimeSeriesPointParameterMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class TimeSeriesPointParameterViewModel : SproutDomainViewModel, ITimeSeriesPointParameter
    {
        /// <summary>Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Windows.Analysis.TimeSeriesPointParameterViewModel" /> class.</summary>
        /// <param name="boxedObject">The boxed object.</param>
        public TimeSeriesPointParameterViewModel(TimeSeriesPointParameter boxedObject)
            : this()
        {
            if (boxedObject == null)
                { throw new ArgumentNullException("boxedObject"); }
            this.BoxedObject = boxedObject;
        }

        /// <summary>Prevents a default instance of the <see cref="T:Alrinor.Sprout.Dom.Windows.Analysis.TimeSeriesPointParameterViewModel" /> class from being created.</summary>
        protected TimeSeriesPointParameterViewModel()
            : base()
        {
            this.cRS = CoordinateReferenceSystem.LocalGrid;
        }

        private ICoordinateReferenceSystem cRS;

        /// <summary>
        /// Indicates th coordinate reference system.
        /// </summary>
        public ICoordinateReferenceSystem CRS
        {
            get
            {
                return this.cRS;
            }

            set
            {
                if (value == this.cRS)
                    return;
                this.cRS = value;
                this.RaisePropertyChangedEvent("CRS");
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        public bool Equals(ITimeSeriesPointParameter other)
        {
            return TimeSeriesPointParameterMetadata.AreEqual(this, other);
        }
    }
}
