using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TransformationMetadata))]
    public class TransformationViewModel : EntityViewModel, ITransformation, IMetadataProvider, IEquatable<ITransformation>
    {
        public bool HasCommonControlPointPairs
        {
            get { return NumberOfCommonPoints > 0; }
        }

        public HeightKind HeightKind
        {
            get { return TransformationExtensions.GetHeightKind(this); }
        }

        public int NumberOfCommonPoints
        {
            get
            {
                var controlPointPairs = ControlPointPairs;
                if (controlPointPairs == null)
                    return 0;
                return controlPointPairs.Count;
            }
        }

        protected TransformationViewModel()
        {
        }

        public TransformationViewModel(Transformation boxedObject) : this()
        {
            if (boxedObject == null) throw new ArgumentNullException(Properties.Resources.ArgumentNullException);
            BoxedObject = boxedObject;
        }

        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                if (object.Equals(value, name)) return;
                name = value;
                RaisePropertyChangedEvent("Name");
            }
        }

        private ITransformationParam transformationParam;

        public ITransformationParam TransformationParam
        {
            get { return transformationParam; }
            set
            {
                if (value == transformationParam) return;
                transformationParam = value;
                RaisePropertyChangedEvent("TransformationParam");
            }
        }

        private List<IControlPointPair> controlPointPairs;

        public List<IControlPointPair> ControlPointPairs
        {
            get { return controlPointPairs; }
            set
            {
                if (object.Equals(value, controlPointPairs)) return;
                controlPointPairs = value;
                RaisePropertyChangedEvent("ControlPointPairs");
            }
        }

        public bool Equals(ITransformation other)
        {
            return TransformationMetadata.AreEqual(this, other);
        }
    }
}
