/*
 * Supplies metadata for image import options: a lazily built table of six property descriptors,
 * the DOM and interface types they describe, and an equality test over IImageImportOptions.
 * Callers reach the table through Properties, which builds it on first use. Instances are compared
 * through AreEqual or the object-typed AreInterfaceEqual override, and both go to one comparer
 * compiled in the static constructor. That comparer includes HeightKind alone, so two options that
 * differ only in, say, LinearUnit or CRS compare equal.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System.Linq.Expressions;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom.Data
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [global::System.SerializableAttribute()]
    public sealed class ImageImportOptionsMetadata : MetadataObject
    {

	    /// <summary>
	    /// A Lazy built from just a factory uses the thread-safe execution-and-publication mode, so
	    /// CreateProperties runs at most once even when several threads read Properties together,
	    /// and every caller shares the same dictionary instance.
	    /// </summary>
	    static private Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
	    
        private static EqualsBuilder<IImageImportOptions> EqualsBuilder;

	    static ImageImportOptionsMetadata()
	    {
	    	// The static constructor runs before AreEqual can be called, so EqualsBuilder is never
	    	// read unset; Compile turns the included HeightKind accessor into the comparer that
	    	// AreEqual uses.
	    	EqualsBuilder = new EqualsBuilder<IImageImportOptions>().Include(a => a.HeightKind).Compile();
	    }

	    public override IDictionary<string, IPropertyMetadata> Properties
	    {
        	// The first read triggers CreateProperties and later reads return the cached
        	// dictionary, so any change made to it is seen by every caller.
        	get { return ImageImportOptionsMetadata.properties.Value; }
	    }

	    public override Type DomType
        {
            get { return typeof(ImageImportOptions); }
        }

        public override Type InterfaceType
        {
		    get { return typeof(IImageImportOptions); }
        }

		public static bool AreEqual(IImageImportOptions a, IImageImportOptions b)
		{
		    return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
		    // The as cast turns an argument that does not implement IImageImportOptions into null
		    // before it reaches AreEqual.
		    return ImageImportOptionsMetadata.AreEqual(a as IImageImportOptions, b as IImageImportOptions);
		}

		/// <summary>
		/// Every property here has empty checked and enforced constraints, so this table rejects no
		/// value, including null for CRS. Each key must match the name
		/// passed inside its entry. A duplicate key would make the dictionary initializer throw on
		/// first access.
		/// </summary>
		static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties()
        {
        	// Each entry passes null as its second argument and false as its last, so the six
        	// descriptors differ only in name and value type.
        	return new System.Collections.Generic.Dictionary<string, IPropertyMetadata>
	    	{
              	{
              	    "ContainsData", 
              	    new PropertyMetadata<IImageImportOptions, bool>
               	    (
               		    "ContainsData",
               		    null,
               	    	Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
						Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
						false
			        )
              	}, 
              	{
              	    "HeightKind", 
              	    new PropertyMetadata<IImageImportOptions, HeightKind>
               	    (
               		    "HeightKind",
               		    null,
               	    	Alrinor.Sprout.Model.Constraints.CheckedConstraints<HeightKind>.Empty,
						Alrinor.Sprout.Model.Constraints.EnforcedConstraints<HeightKind>.Empty,
						false
			        )
              	}, 
              	{
              	    "LinearUnit", 
              	    new PropertyMetadata<IImageImportOptions, LinearUnit>
               	    (
               		    "LinearUnit",
               		    null,
               	    	Alrinor.Sprout.Model.Constraints.CheckedConstraints<LinearUnit>.Empty,
						Alrinor.Sprout.Model.Constraints.EnforcedConstraints<LinearUnit>.Empty,
						false
			        )
              	}, 
              	{
              	    "AngularUnit", 
              	    new PropertyMetadata<IImageImportOptions, AngularUnit>
               	    (
               		    "AngularUnit",
               		    null,
               	    	Alrinor.Sprout.Model.Constraints.CheckedConstraints<AngularUnit>.Empty,
						Alrinor.Sprout.Model.Constraints.EnforcedConstraints<AngularUnit>.Empty,
						false
			        )
              	}, 
              	{
              	    "StoreKind", 
              	    new PropertyMetadata<IImageImportOptions, ImageDataStoreKind>
               	    (
               		    "StoreKind",
               		    null,
               	    	Alrinor.Sprout.Model.Constraints.CheckedConstraints<ImageDataStoreKind>.Empty,
						Alrinor.Sprout.Model.Constraints.EnforcedConstraints<ImageDataStoreKind>.Empty,
						false
			        )
              	}, 
              	{
              	    "CRS", 
              	    new PropertyMetadata<IImageImportOptions, ICoordinateReferenceSystem>
               	    (
               		    "CRS",
               		    null,
               	    	Alrinor.Sprout.Model.Constraints.CheckedConstraints<ICoordinateReferenceSystem>.Empty,
						Alrinor.Sprout.Model.Constraints.EnforcedConstraints<ICoordinateReferenceSystem>.Empty,
						false
			        )
              	}
		    };
        }

	
        }
        

	

}
