using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    /// <summary>
    /// Obfuscatable view model for <see cref="TTest" />.
    /// </summary>
    [MetadataType(typeof(TTestMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TTestViewModel : SproutDomainViewModel, ITTest
    {
        private double tTestValue;

        private double tTestFactor;

        private double tTestEstimatedErrorX;

        private double tTestEstimatedErrorY;

        private double tTestEstimatedErrorZ;

        private Lazy<EnumViewModel> tTestKindViewModel;

        private TTestKind tTestKind;

        /// <summary>
        /// Initializes a new instance of the <see cref="TTestViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The <see cref="TTest"/> instance assigned to the view model.</param>
        public TTestViewModel(TTest boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="TTestViewModel" /> class from being created.
        /// </summary>
        protected TTestViewModel()
        {
            this.tTestValue = double.NaN;
            this.tTestFactor = double.NaN;
            this.tTestEstimatedErrorX = double.NaN;
            this.tTestEstimatedErrorY = double.NaN;
            this.tTestEstimatedErrorZ = double.NaN;
            this.tTestKindViewModel = new Lazy<EnumViewModel>(this.CreateTTestKindViewModel);
        }

        /// <summary>
        /// Gets or sets the test-value of the blunder.
        /// </summary>
        public double TTestValue
        {
            get
            {
                return this.tTestValue;
            }

            set
            {
                if (!object.Equals(value, this.tTestValue))
                {
                    this.tTestValue = value;
                    this.RaisePropertyChangedEvent("TTestValue");
                }
            }
        }

        /// <summary>
        /// Gets or sets the factor for the lambda function.
        /// <para />
        /// For more information about the lambda computation, refer to <see cref="Blunder.LambdaFactor" />.
        /// </summary>
        /// <value>The lambda function factor.</value>
        public double TTestFactor
        {
            get
            {
                return this.tTestFactor;
            }

            set
            {
                if (!object.Equals(value, this.tTestFactor))
                {
                    this.tTestFactor = value;
                    this.RaisePropertyChangedEvent("TTestFactor");
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimal X detectable blunder (detection reliability).
        /// </summary>
        /// <value>The minimal detectable blunder in X.</value>
        public double TTestEstimatedErrorX
        {
            get
            {
                return this.tTestEstimatedErrorX;
            }

            set
            {
                if (!object.Equals(value, this.tTestEstimatedErrorX))
                {
                    this.tTestEstimatedErrorX = value;
                    this.RaisePropertyChangedEvent("TTestEstimatedErrorX");
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimal Y detectable blunder (detection reliability).
        /// </summary>
        /// <value>The minimal detectable blunder in Y.</value>
        public double TTestEstimatedErrorY
        {
            get
            {
                return this.tTestEstimatedErrorY;
            }

            set
            {
                if (!object.Equals(value, this.tTestEstimatedErrorY))
                {
                    this.tTestEstimatedErrorY = value;
                    this.RaisePropertyChangedEvent("TTestEstimatedErrorY");
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimal Z detectable blunder (detection reliability).
        /// </summary>
        /// <value>The minimal detectable blunder in Z.</value>
        public double TTestEstimatedErrorZ
        {
            get
            {
                return this.tTestEstimatedErrorZ;
            }

            set
            {
                if (!object.Equals(value, this.tTestEstimatedErrorZ))
                {
                    this.tTestEstimatedErrorZ = value;
                    this.RaisePropertyChangedEvent("TTestEstimatedErrorZ");
                }
            }
        }

        /// <summary>
        /// Gets the kind of the ttest.
        /// </summary>
        public EnumViewModel TTestKindViewModel
        {
            get { return this.tTestKindViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the kind of the ttest.
        /// </summary>
        public TTestKind TTestKind
        {
            get
            {
                return this.tTestKind;
            }

            set
            {
                this.tTestKind = value;
                this.RaisePropertyChangedEvent("TTestKind");

                if (this.tTestKindViewModel.IsValueCreated)
                {
                    this.tTestKindViewModel.Value.Value = this.tTestKind;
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
        public bool Equals(ITTest other)
        {
            return TTestMetadata.AreEqual(this, other);
        }

        private void UpdateTTestKind(object sender, PropertyChangedEventArgs e)
        {
            this.tTestKind = (TTestKind)this.tTestKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("TTestKind");
        }

        private EnumViewModel CreateTTestKindViewModel()
        {
            var newEnumViewModel = new EnumViewModel(typeof(TTestKind), this.tTestKind);
            newEnumViewModel.PropertyChanged += this.UpdateTTestKind;
            return newEnumViewModel;
        }
    }
}
