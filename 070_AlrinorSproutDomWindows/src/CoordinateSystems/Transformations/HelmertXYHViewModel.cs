using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations
{
    /// <summary>
    /// Wrapper around <see cref="HelmertXYH"/>
    /// </summary>
    [MetadataType(typeof(HelmertXYHMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class HelmertXYHViewModel : Helmert2DViewModel, IHelmertXYH
    {
        private double heightShift;

        private double standardDeviationHeightShift;

        /// <summary>
        /// Initializes a new instance of the <see cref="HelmertXYHViewModel"/> class wrapping the specified domain object.
        /// </summary>
        public HelmertXYHViewModel(HelmertXYH boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HelmertXYHViewModel"/> class wrapping a new domain object.
        /// </summary>
        protected HelmertXYHViewModel()
        {
            this.standardDeviationHeightShift = Double.NaN;
        }

        /// <summary>
        /// xyh - Gets or sets the height shift. [m]
        /// </summary>
        public double HeightShift
        {
            get
            {
                return this.heightShift;
            }
            set
            {
                if (Object.Equals(value, this.heightShift))
                {
                    return;
                }

                this.heightShift = value;
                this.RaisePropertyChangedEvent("HeightShift");
            }
        }

        /// <summary>
        /// xyh - Gets or sets the standard deviation HeightShift. [m]
        /// </summary>
        public double StandardDeviationHeightShift
        {
            get
            {
                return this.standardDeviationHeightShift;
            }
            set
            {
                if (Object.Equals(value, this.standardDeviationHeightShift))
                {
                    return;
                }

                this.standardDeviationHeightShift = value;
                this.RaisePropertyChangedEvent("StandardDeviationHeightShift");
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="IHelmertXYH"/> is equal to the current instance.
        /// </summary>
        public bool Equals(IHelmertXYH other)
        {
            return HelmertXYHMetadata.AreEqual(this, other);
        }
    }
}
