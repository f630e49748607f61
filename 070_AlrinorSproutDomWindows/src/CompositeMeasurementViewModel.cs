namespace Alrinor.Sprout.Dom.Windows
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model.Windows;

    [Alrinor.Sprout.Model.MetadataType(typeof(CompositeMeasurementMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class CompositeMeasurementViewModel : MeasurementEntityViewModel, ICompositeMeasurement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeMeasurementViewModel"/> class.
        /// Takes a domain-layer object and initializes an instance from it.
        /// </summary>
        /// <param name="boxedObject">The domain-layer object. Must not be <c>null</c>.</param>
        public CompositeMeasurementViewModel(CompositeMeasurement boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeMeasurementViewModel"/> class.
        /// Protected standard constructor for MVVM initialization.
        /// </summary>
        protected CompositeMeasurementViewModel()
        {
            this.measurements = new List<IMeasurement>();
        }

        public List<IMeasurement> Measurements
        {
            get
            {
                return this.measurements;
            }
            private set
            {
                if (!Object.Equals(value, this.measurements))
                {
                    this.measurements = value;
                    this.RaisePropertyChangedEvent("Measurements");
                }
            }
        }

        public bool Equals(ICompositeMeasurement other)
        {
            return CompositeMeasurementMetadata.AreEqual(this, other);
        }

        #region module internals

        private List<IMeasurement> measurements;

        #endregion module internals
    }
}
