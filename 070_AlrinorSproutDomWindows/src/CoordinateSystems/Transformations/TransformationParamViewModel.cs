using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations
{
    /// <summary>
    /// Wrapper around <see cref="TransformationParam"/>
    /// </summary>
    [MetadataType(typeof(TransformationParamMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class TransformationParamViewModel : SproutDomainViewModel, ITransformationParam
    {
        private double variance;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationParamViewModel"/> class wrapping a new domain object.
        /// </summary>
        protected TransformationParamViewModel()
        {
            this.variance = Double.NaN;
        }

        /// <summary>
        /// Gets or sets the variance [m^2]
        /// </summary>
        public double Variance
        {
            get
            {
                return this.variance;
            }
            set
            {
                if (Object.Equals(value, this.variance))
                {
                    return;
                }

                this.variance = value;
                this.RaisePropertyChangedEvent("Variance");
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="ITransformationParam"/> is equal to the current instance.
        /// </summary>
        public bool Equals(ITransformationParam other)
        {
            return TransformationParamMetadata.AreEqual(this, other);
        }
    }
}
