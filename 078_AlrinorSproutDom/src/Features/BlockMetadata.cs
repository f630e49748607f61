using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;



namespace Alrinor.Sprout.Dom.Features
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode(@"Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class BlockMetadata : MetadataObject
    {
        #region Fields

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IBlock> EqualsBuilder;

        #endregion

        #region Constructors

        static BlockMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IBlock>()
                .Include(x => x.Name)
                .Include(x => x.Description)
                .Include(x => x.Origin)
                .Include(x => x.CRS)
                .Compile();

            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        #endregion

        #region Properties

        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        public override Type DomType => typeof(Block);

        public override Type InterfaceType => typeof(IBlock);

        #endregion

        #region Methods

        public static bool AreEqual([CanBeNull] IBlock a, [CanBeNull] IBlock b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

       public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IBlock, b as IBlock);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            Dictionary<string, IPropertyMetadata> Properties = new Dictionary<string, IPropertyMetadata>
            {
                         {  "Name",   new PropertyMetadata<IBlock, string>(
                     		"Name",
                     		null,
                            new CheckedConstraints<string>(
                                new NotNullConstraint(),
                                new NotEmptyConstraint()),
                            EnforcedConstraints<string>.Empty,
                            false) },               { 
 "Description",   new PropertyMetadata<IBlock, string>(
                     		"Description",
                     		null,
                            CheckedConstraints<string>.Empty,
                            EnforcedConstraints<string>.Empty,
                            false) },               {    
 "AttributeDefinitions",   new PropertyMetadata<IBlock, List<IBlockAttributeDefinition> >(
                     		"AttributeDefinitions",
                     		null,
                            CheckedConstraints<List<IBlockAttributeDefinition> >.Empty,
                            EnforcedConstraints<List<IBlockAttributeDefinition> >.Empty,
                            false) },               { 
 "Origin",   new PropertyMetadata<IBlock, Vector3D>(
                     		"Origin",
                     		null,
                            CheckedConstraints<Vector3D>.Empty,
                            EnforcedConstraints<Vector3D>.Empty,
                            false) },               {   
 "Shape",   new PropertyMetadata<IBlock, IShape>(
                     		"Shape",
                     		null,
                            new CheckedConstraints<IShape>(
                                new NotNullConstraint()),
                            EnforcedConstraints<IShape>.Empty,
                            false) },               {   
 "CRS",   new PropertyMetadata<IBlock, ICoordinateReferenceSystem>(
                     		"CRS",
                     		null,
                            new CheckedConstraints<ICoordinateReferenceSystem>(
                                new NotNullConstraint()),
                            EnforcedConstraints<ICoordinateReferenceSystem>.Empty,
                            false) },               {    
 "Style",   new PropertyMetadata<IBlock, IFeatureStyle>(
                     		"Style",
                     		null,
                            CheckedConstraints<IFeatureStyle>.Empty,
                            EnforcedConstraints<IFeatureStyle>.Empty,
                            false) },               { 
 "PreviewThumbnail",   new PropertyMetadata<IBlock, byte[]>(
                     		"PreviewThumbnail",
                     		null,
                            CheckedConstraints<byte[]>.Empty,
                            EnforcedConstraints<byte[]>.Empty,
                            false) }           };

            return Properties;
        }

        #endregion
    }

} 
