using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    /// <summary>
    /// Obfuscatable view model for <see cref="WTest" />.
    /// </summary>
    [MetadataType(typeof(WTestMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class WTestViewModel : SproutDomainViewModel, IWTest
    {
        private double wTestValue;

        private double wTestFactor;

        private double wTestEstimatedError;

        private double mDB;

        private double redundancyValue;

        private double bNR;

        /// <summary>
        /// Initializes a new instance of the <see cref="WTestViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The <see cref="WTest"/> instance assigned to the view model.</param>
        public WTestViewModel(WTest boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="WTestViewModel" /> class from being created.
        /// </summary>
        protected WTestViewModel()
        {
            this.wTestValue = double.NaN;
            this.wTestFactor = double.NaN;
            this.wTestEstimatedError = double.NaN;
            this.mDB = double.NaN;
            this.redundancyValue = double.NaN;
            this.bNR = double.NaN;
        }

        /// <summary>
        /// Gets or sets the value of the w-test.
        /// </summary>
        public double WTestValue
        {
            get
            {
                return this.wTestValue;
            }

            set
            {
                if (!object.Equals(value, this.wTestValue))
                {
                    this.wTestValue = value;
                    this.RaisePropertyChangedEvent("WTestValue");
                }
            }
        }

        /// <summary>
        /// Gets or sets the w-test factor.
        /// <para />
        /// For more information about the w-computation, refer to <see cref="Blunder.WStochasticComponent" />.
        /// </summary>
        public double WTestFactor
        {
            get
            {
                return this.wTestFactor;
            }

            set
            {
                if (!object.Equals(value, this.wTestFactor))
                {
                    this.wTestFactor = value;
                    this.RaisePropertyChangedEvent("WTestFactor");
                }
            }
        }

        /// <summary>
        /// Gets or sets the w-test estimated error, i.e. the minimal estimated W-factor that is detectable with a power 0.8.
        /// </summary>
        public double WTestEstimatedError
        {
            get
            {
                return this.wTestEstimatedError;
            }

            set
            {
                if (!object.Equals(value, this.wTestEstimatedError))
                {
                    this.wTestEstimatedError = value;
                    this.RaisePropertyChangedEvent("WTestEstimatedError");
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimal detectable blunder of the squared w-blunder component of the squared value of the blunder. (This is essentially the lambda function)
        /// </summary>
        public double MDB
        {
            get
            {
                return this.mDB;
            }

            set
            {
                if (!object.Equals(value, this.mDB))
                {
                    this.mDB = value;
                    this.RaisePropertyChangedEvent("MDB");
                }
            }
        }

        /// <summary>
        /// Gets or sets the redundancy number of the related observation.
        /// </summary>
        public double RedundancyValue
        {
            get
            {
                return this.redundancyValue;
            }

            set
            {
                if (!object.Equals(value, this.redundancyValue))
                {
                    this.redundancyValue = value;
                    this.RaisePropertyChangedEvent("RedundancyValue");
                }
            }
        }

        /// <summary>
        /// Gets or sets the blunder-to-noise ratio (BNR), i.e. the W-Test value.
        /// </summary>
        public double BNR
        {
            get
            {
                return this.bNR;
            }

            set
            {
                if (!object.Equals(value, this.bNR))
                {
                    this.bNR = value;
                    this.RaisePropertyChangedEvent("BNR");
                }
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(IWTest other)
        {
            return WTestMetadata.AreEqual(this, other);
        }
    }
}
