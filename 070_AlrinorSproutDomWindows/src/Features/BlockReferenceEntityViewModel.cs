using Caliburn.Micro;
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    using NoBinding = System.Object;

    /// <summary>
    /// BlockReferenceEntity Viewmodel class
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(BlockReferenceMetadata))]
    public class BlockReferenceEntityViewModel : FeatureEntityViewModel, IBlockReference, System.IEquatable<IGroupable>, System.IEquatable<IFeature>, System.IEquatable<IBlockReference>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="BlockReferenceEntityViewModel" /> class.
        /// </summary>
        /// <param name="boxedObject">Object to be boxed by the View Model instance.</param>
        public BlockReferenceEntityViewModel(BlockReferenceEntity boxedObject) : this()
        {
            if (boxedObject == null)
                throw new System.ArgumentNullException(nameof(boxedObject));
    
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockReferenceEntityViewModel" /> class.
        /// </summary>
        protected BlockReferenceEntityViewModel() : base()
        {
            this.blockTransform = Matrix4D.Identity;
        }
        #endregion

        #region IDomainObject properties
        #endregion
        #region IBlockReference properties

        private object displayLayer = default; 
        public object DisplayLayer 
        { 
            get => this.displayLayer;
            set
            {
                if (object.Equals(this.displayLayer, value))
                    return;
                this.displayLayer = value;
                this.NotifyOfPropertyChange(nameof(DisplayLayer));
            }
        }

        public override IShape Shape 
        { 
            get => this.Block?.Shape;
            set => throw new System.InvalidOperationException("Block has no shape of its own"); 
        }

        public double PositionX => this.BlockTransform.Translation.X;

        public double PositionY => this.BlockTransform.Translation.Y;

        public double PositionZ => this.BlockTransform.Translation.Z;

        public double RotationZ => System.Math.Atan2(this.blockTransform.M21 / this.ScaleX, this.blockTransform.M11 / this.ScaleX);

        public double ScaleX => this.BlockTransform.Right.Length();
        #endregion

        #region IBlockReference related properties
        private IBlockAttributeTransformations attributeTransformations; 
        
        public IBlockAttributeTransformations AttributeTransformations 
        { 
            get => this.attributeTransformations; 
            set
            {
                if (value == this.attributeTransformations)
                    return;
                this.attributeTransformations = value;
                this.RaisePropertyChangedEvent(nameof(AttributeTransformations)); 
            } 
        }

        private List<IBlockAttribute> attributes = default; 
        public List<IBlockAttribute> Attributes 
        { 
            get => this.attributes;
            set
            {
                if (object.Equals(value, this.attributes))
                    return;
                this.attributes = value;
                this.RaisePropertyChangedEvent(nameof(Attributes));
            }
        }

        private IBlock block = default; 
        public IBlock Block 
        { 
            get => this.block; 
            set
            {
                if(value == this.block)
                    return;
                this.block = value;
                this.RaisePropertyChangedEvent(nameof(Block));
            }
        }

        private Matrix4D blockTransform = default; 
        public Matrix4D BlockTransform 
        { 
            get => this.blockTransform;
            set
            {
                if (object.Equals(value, this.blockTransform))
                    return;
                this.blockTransform = value;
                this.RaisePropertyChangedEvent(nameof(BlockTransform));
            }
        }
        #endregion

        #region IBlockReference functions
        public bool Equals(IBlockReference other) => BlockReferenceMetadata.AreEqual(this, other);
        #endregion
    }
}
