namespace Alrinor.Sprout.Dom.Windows.Scanning
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Dom.Scanning;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ScanDefinitionPointMetadata))]
    public class ScanDefinitionPointViewModel : SproutDomainViewModel, IScanDefinitionPoint
    {
        private System.Double horizontalAngle;
        private System.Double verticalAngle;
        private System.Double distance;

        #region Constructors

        public ScanDefinitionPointViewModel(ScanDefinitionPoint boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new System.ArgumentNullException(nameof(boxedObject));
            BoxedObject = boxedObject;
        }

        protected ScanDefinitionPointViewModel()
        {
            this.horizontalAngle = double.NaN;
            this.verticalAngle = double.NaN;
            this.distance = double.NaN;
        }

        #endregion
        #region Properties

        public System.Double HorizontalAngle
        {
            get
            {
                return horizontalAngle;
            }

            set
            {
                DoubleWrapConstraint.Ensure(ref value, 0d, 2 * System.Math.PI);
                if (!object.Equals(value, horizontalAngle))
                {
                    horizontalAngle = value;
                    base.RaisePropertyChangedEvent("HorizontalAngle");
                }
            }
        }

        public System.Double VerticalAngle
        {
            get
            {
                return verticalAngle;
            }

            set
            {
                DoubleWrapConstraint.Ensure(ref value, 0d, 2 * System.Math.PI);
                if (!object.Equals(value, verticalAngle))
                {
                    verticalAngle = value;
                    base.RaisePropertyChangedEvent("VerticalAngle");
                }
            }
        }

        public System.Double Distance
        {
            get
            {
                return distance;
            }

            set
            {
                if (!object.Equals(value, distance))
                {
                    distance = value;
                    base.RaisePropertyChangedEvent("Distance");
                }
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Determines whether the specified <see cref="IScanDefinitionPoint"/> 
        /// is equal to the current <see cref="ScanDefinitionPointViewModel"/>.
        /// </summary>
        /// <param name="other">The other <see cref="IScanDefinitionPoint"/> to compare 
        /// with the current <see cref="ScanDefinitionPointViewModel"/>.</param>
        /// <returns><c>true</c> if the parameter and the current 
        /// <see cref="ScanDefinitionPointViewModel"/> are both null or both valid 
        /// instances and equal to each other; otherwise, 
        /// <c>false</c>.</returns>
        public bool Equals(IScanDefinitionPoint other)
        {
            return ScanDefinitionPointMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
