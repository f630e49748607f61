using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using Math = System.Math;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(BlockMetadata))]
    public class BlockViewModel : GroupableViewModel, IBlock, IMetadataProvider, IEquatable<IBlock>
    {
        private string name;
        private string description;
        private List<IBlockAttributeDefinition> attributeDefinitions;
        private Vector3D origin;
        private IShape shape;
        private ICoordinateReferenceSystem cRS;
        private IFeatureStyle style;
        private byte[] previewThumbnail;

        public string ShapeTypeName
        {
            get
            {
                if (shape == null)
                    return Resources.ShapeTypeName_None;

                if (shape is CompositeShape c 
                    && c.CompositeShapeKind != CompositeShapeKind.Undefined)
                    return EnumTranslationProvider.GetTranslation(c.CompositeShapeKind);

                return EntityRepresentationProvider.GetFormattedTypeName(shape.GetType());
            }
        }

        public BlockViewModel(Block boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));

            BoxedObject = boxedObject;
        }

        protected BlockViewModel()
        {
            cRS = (ICoordinateReferenceSystem)SproutDomainViewModel.Box(new CoordinateReferenceSystem(), BoxingContext);
        }

        public string Name
        {
            get { return name; }
            set
            {
                if (Equals(value, name))
                    return;

                name = value;
                RaisePropertyChangedEvent(nameof(Name));
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                if (Equals(value, description))
                    return;

                description = value;
                RaisePropertyChangedEvent(nameof(Description));
            }
        }

        public List<IBlockAttributeDefinition> AttributeDefinitions
        {
            get { return attributeDefinitions; }
            set
            {
                if (Equals(value, attributeDefinitions))
                    return;

                attributeDefinitions = value;
                RaisePropertyChangedEvent(nameof(AttributeDefinitions));
            }
        }

        public Vector3D Origin
        {
            get { return origin; }
            set
            {
                if (Equals(value, origin))
                    return;

                origin = value;
                RaisePropertyChangedEvent(nameof(Origin));
            }
        }

        public IShape Shape
        {
            get { return shape; }
            set
            {
                if (Equals(value, shape))
                    return;

                shape = value;
                RaisePropertyChangedEvent(nameof(Shape));
            }
        }

        public ICoordinateReferenceSystem CRS
        {
            get { return cRS; }
            set
            {
                if (ReferenceEquals(value, cRS))
                    return;

                cRS = value;
                RaisePropertyChangedEvent(nameof(CRS));
            }
        }

        public IFeatureStyle Style
        {
            get { return style; }
            set
            {
                if (ReferenceEquals(value, style))
                    return;

                style = value;
                RaisePropertyChangedEvent(nameof(Style));
            }
        }

        public byte[] PreviewThumbnail
        {
            get { return previewThumbnail; }
            set
            {
                if (Equals(value, previewThumbnail))
                    return;

                previewThumbnail = value;
                RaisePropertyChangedEvent(nameof(PreviewThumbnail));
            }
        }

        public bool Equals(IBlock other)
        {
            return BlockMetadata.AreEqual(this, other);
        }
    }
}
