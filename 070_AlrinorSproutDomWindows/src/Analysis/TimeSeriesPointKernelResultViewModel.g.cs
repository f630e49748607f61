namespace Alrinor.Sprout.Dom.Windows.Analysis
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Analysis;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Windows;
    using System.Windows.Markup;

    /// <summary>
    /// Defines an instance of a <see cref="TimeSeriesPointKernelResult" /> object.
    /// </summary>
    [MetadataType(typeof(TimeSeriesPointKernelResultMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class TimeSeriesPointKernelResultViewModel : SproutDomainViewModel, ITimeSeriesPointKernelResult
    {
        /// <summary>Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Windows.Analysis.TimeSeriesPointKernelResultViewModel" /> class.</summary>
        /// <param name="boxedObject">The boxed object.</param>
        public TimeSeriesPointKernelResultViewModel(TimeSeriesPointKernelResult boxedObject)
            : this()
        {
            if (boxedObject == null)
                { throw new ArgumentNullException("boxedObject"); }
            this.BoxedObject = boxedObject;
        }

        /// <summary>Prevents a default instance of the <see cref="T:Alrinor.Sprout.Dom.Windows.Analysis.TimeSeriesPointKernelResultViewModel" /> class from being created.</summary>
        protected TimeSeriesPointKernelResultViewModel()
            : base()
        {
        }

        private ITechnicalPoint reference;
        /// <summary>
        /// Indicates the reference.
        /// </summary>
        public ITechnicalPoint Reference
        {
            get
            {
                return this.reference;
            }

            set
            {
                if (value == this.reference)
                    return;
                this.reference = value;
                this.RaisePropertyChangedEvent("Reference");
            }
        }

        
        private List<ITechnicalPoint> technicalPoints;
        /// <summary>
        /// Indicates the technical points.
        /// </summary>
        public List<ITechnicalPoint> TechnicalPoints
        {
            get
            {
                return this.technicalPoints;
            }

            set
            {
                if (!object.Equals(value, this.technicalPoints))
                {
                    this.technicalPoints = value;
                    this.RaisePropertyChangedEvent("TechnicalPoints");
                }
            }
        }

        private List<IPositionDifference> positionDifferences;
        /// <summary>
        /// Indicates the evaluated kernel position differences.
        /// </summary>
        public List<IPositionDifference> PositionDifferences
        {
            get
            {
                return this.positionDifferences;
            }

            set
            {
                if (!object.Equals(value, this.positionDifferences))
                {
                    this.positionDifferences = value;
                    this.RaisePropertyChangedEvent("PositionDifferences");
                }
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        public bool Equals(ITimeSeriesPointKernelResult other)
        {
            return TimeSeriesPointKernelResultMetadata.AreEqual(this, other);
        }
    }
}
