namespace Alrinor.Sprout.Dom.Windows
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    [MetadataType(typeof(CoordinateQualityMetadata))]
    public class CoordinateQualityViewModel : SproutDomainViewModel, ICoordinateQuality, IEnumerable<double>, IEquatable<ICoordinateQuality>
    {
        #region Properties

        #region Properties borrowed from ICoordinateQuality

        /// <summary>
        /// The mean error of refinement (rms value, 1 dimensional)
        /// </summary>
        public double MeanError
        {
            get { return this.meanError; }
            set { this.SetDomainObjectValue(ref this.meanError, value); }
        }

        /// <summary>
        /// As defined by Torge, Geodesy 2nd edition, p. 136 and 137.
        /// MSE(parameters) = sigma_0_2 * cov(parameters)
        /// </summary>
        public double Q11
        {
            get { return this.q11; }
            set { this.SetDomainObjectValue(ref this.q11, value); }
        }

        public double Q12
        {
            get { return this.q12; }
            set { this.SetDomainObjectValue(ref this.q12, value); }
        }

        public double Q13
        {
            get { return this.q13; }
            set { this.SetDomainObjectValue(ref this.q13, value); }
        }

        public double Q22
        {
            get { return this.q22; }
            set { this.SetDomainObjectValue(ref this.q22, value); }
        }

        public double Q23
        {
            get { return this.q23; }
            set { this.SetDomainObjectValue(ref this.q23, value); }
        }

        public double Q33
        {
            get { return this.q33; }
            set { this.SetDomainObjectValue(ref this.q33, value); }
        }

        public double StandardDeviationX
        {
            get { return this.standardDeviationX; }
            set { this.SetDomainObjectValue(ref this.standardDeviationX, value); }
        }

        public double StandardDeviationY
        {
            get { return this.standardDeviationY; }
            set { this.SetDomainObjectValue(ref this.standardDeviationY, value); }
        }

        public double StandardDeviationZ
        {
            get { return this.standardDeviationZ; }
            set { this.SetDomainObjectValue(ref this.standardDeviationZ, value); }
        }

        private double standardDeviationX = double.NaN, standardDeviationY = double.NaN, standardDeviationZ = double.NaN;

        #endregion Properties borrowed from ICoordinateQuality

        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    default:
                        throw new ArgumentOutOfRangeException("index");
                }
            }
            set
            {
                switch (index)
                {
                    default:
                        break;
                }
            }
        }

        #endregion Properties

        #region IEnumerable<double> Members

        /// <inheritdoc />
        public IEnumerator<double> GetEnumerator()
        {
            for (var index = 0;; index++)
            {
                double current;
                try
                {
                    current = this[index];
                }
                catch (ArgumentException)
                {
                    yield break;
                }
                yield return current;
            }
        }

        #endregion // IEnumerable<double> Members

        #region IEnumerable Members

        /// <inheritdoc />
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion // IEnumerable Members

        #region Methods

        /// <inheritdoc />
        public override string ToString()
        {
            return toStringBuilder.ToString(this);
        }

        /// <inheritdoc />
        public bool Equals(CoordinateQualityViewModel other)
        {
            return equalsBuilder.Equals(this, other);
        }

        /// <inheritdoc />
        public bool Equals(ICoordinateQuality other)
        {
            return this.Equals(other as CoordinateQualityViewModel);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return this.Equals(obj as CoordinateQualityViewModel);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return hashCodeBuilder.GetHashCode(this);
        }

        #endregion // Methods

        #region Fields

        private static ToStringBuilder<CoordinateQualityViewModel> 
            toStringBuilder;
        private static EqualsBuilder<CoordinateQualityViewModel>
            equalsBuilder;
        private static HashCodeBuilder<CoordinateQualityViewModel>
            hashCodeBuilder;

        private double meanError;
        private double q11;
        private double q12;
        private double q13;
        private double q22;
        private double q23;
        private double q33;

        #endregion Fields

        #region Constructors, Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateQualityViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        public CoordinateQualityViewModel(CoordinateQuality boxedObject)
        {
            CoordinateQualityViewModel.AlwaysCallStaticConstructor();
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateQualityViewModel"/> class.
        /// </summary>
        protected CoordinateQualityViewModel()
        {
        }

        /// <summary>
        /// Initializes static members of the <see cref="CoordinateQualityViewModel"/> class.
        /// </summary>
        static CoordinateQualityViewModel()
        {
            toStringBuilder = new 
                ToStringBuilder<CoordinateQualityViewModel>()
                .IncludeAllPublic()
                .Compile();

            equalsBuilder =
                new EqualsBuilder<CoordinateQualityViewModel>()
                    .Include(x => x.MeanError)
                    .Include(x => x.Q11)
                    .Include(x => x.Q12)
                    .Include(x => x.Q13)
                    .Include(x => x.Q22)
                    .Include(x => x.Q23)
                    .Include(x => x.Q33)
                    .Compile();

            hashCodeBuilder =
                new HashCodeBuilder<CoordinateQualityViewModel>()
                    .Include(x => x.MeanError)
                    .Include(x => x.Q11)
                    .Include(x => x.Q12)
                    .Include(x => x.Q13)
                    .Include(x => x.Q22)
                    .Include(x => x.Q23)
                    .Include(x => x.Q33)
                    .Compile();
        }

        #endregion Constructors, Destructors
    }
}
