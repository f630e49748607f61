using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LabelMetadata))]
    public class LabelViewModel : FeatureEntityViewModel, ILabel, IFeature, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IStyleable, IEquatable<IFeature>, IEquatable<ILabel>
    {
        #region Constructors

        public LabelViewModel(Alrinor.Sprout.Dom.Features.Label boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));

            BoxedObject = boxedObject;
        }

        protected LabelViewModel()
        {
        }

        #endregion

        #region Properties

        #region Easting

        public double Easting
        {
            get
            {
                EnsurePosition();

                if (position is null)
                    return double.NaN;

                return position.GetY();
            }
        }

        #endregion

        #region Northing

        public double Northing
        {
            get
            {
                EnsurePosition();

                if (position is null)
                    return double.NaN;

                return position.GetX();
            }
        }

        #endregion

        #region OrthometricHeight

        public double OrthometricHeight
        {
            get
            {
                EnsurePosition();

                if (position is null)
                    return double.NaN;

                return position.GetZ();
            }
        }

        #endregion

        private void EnsurePosition()
        {
            if (positionLoaded)
                return;

            if (Shape is Alrinor.Sprout.Geometry.Shapes.Label label && label != null)
            {
                position = label.Position;
                positionLoaded = true;
                return;
            }

            if (Shape is Alrinor.Sprout.Geometry.Shapes.Symbol symbol && symbol != null)
            {
                position = symbol.Position;
                positionLoaded = true;
                return;
            }

            positionLoaded = true;
        }

        /// <summary>
        /// Cache to locally hold the position.
        /// </summary>
        private IPoint3 position;
        /// <summary>
        /// Cache to determine whether the position was loaded.
        /// </summary>
        private bool positionLoaded;

        #endregion

        public bool Equals(ILabel other)
        {
            return LabelMetadata.AreEqual(this, other);
        }
    }
}
