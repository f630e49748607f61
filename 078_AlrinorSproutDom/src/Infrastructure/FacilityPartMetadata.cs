namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;

    using Sets = System.Linq.Expressions.Expression<System.Func<System.Collections.Generic.IEnumerable<System.Collections.Generic.HashSet<System.Guid>>>>;
    using System.Collections;

    
    
    using System.Collections.Generic;
    
    
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    
    
    
    
    using System.CodeDom.Compiler;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class FacilityPartMetadata : MetadataObject
    {
        public FacilityPartMetadata ()
        {
            
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(FacilityPart); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IFacilityPart); }
        }

        public static bool AreEqual (IFacilityPart a, IFacilityPart b)
        {
            return EqualsBuilder.AreInterfaceEqual (a, b) && GroupableMetadata.AreEqual (a, b);
        }

        public override bool AreInterfaceEqual (object a, object b)
        {
            return AreEqual (a as IFacilityPart, b as IFacilityPart);
        }

        private static readonly EqualsBuilder<IFacilityPart> EqualsBuilder = new EqualsBuilder
            <IFacilityPart>().Include (i => i.Name).Include (i => i.Description).Include (i => i.DateTime).Compile ();
        
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties =
            new Lazy<IDictionary<string, IPropertyMetadata>> (CreateProperties);
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties ()
        {
            return new Dictionary<string, IPropertyMetadata>
                       (TypeMetadataProvider.Instance.GetMergedProperties (
                           new[]
                               {
                                   typeof(Groupable)
                               }))
                       {
                           {
                               "Name",
                               new PropertyMetadata<IFacilityPart, string> (
                               "Name", 
                               null, 
                               CheckedConstraints<string>.Empty, 
                               EnforcedConstraints<string>.Empty, false)
                           },
                           {
                               "Description",
                               new PropertyMetadata<IFacilityPart, string> (
                               "Description", 
                               null, 
                               CheckedConstraints<string>.Empty, 
                               EnforcedConstraints<string>.Empty, false)
                           },
                           {
                               "DateTime",
                               new PropertyMetadata<IFacilityPart, System.DateTime> (
                               "DateTime", 
                               new Alrinor.Sprout.Model.Measures.DateTime ( Alrinor.Sprout.Model.Measures.DateTimeFormat.dateAndTime), 
                               CheckedConstraints<System.DateTime>.Empty, 
                               EnforcedConstraints<System.DateTime>.Empty, false)
                           }
                       };
        }

    }
}
