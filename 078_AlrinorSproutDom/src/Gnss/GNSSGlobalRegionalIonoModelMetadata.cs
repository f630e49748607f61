using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{	
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSGlobalRegionalIonoModelMetadata : MetadataObject
    {
        static GNSSGlobalRegionalIonoModelMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

	var parameter0 = Expression.Parameter(typeof(IGNSSGlobalRegionalIonoModel), "a");
	EqualsBuilder = new EqualsBuilder<IGNSSGlobalRegionalIonoModel>()
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, MappingFunction>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_MappingFunction")), parameter0))
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, ValidAreaKind>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_ValidArea")), parameter0))
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, Alrinor.Sprout.Math.Units.GPSTime>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_Epoch")), parameter0))
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, TimeSpan>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_Validity")), parameter0))
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, System.Collections.Generic.List<GNSSIonoCoefficient>>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_Coefficients")), parameter0))
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, double>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_LatitudeGeomagneticPole")), parameter0))
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, double>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_LongitudeGeomagneticPole")), parameter0))
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, double>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_MinLatitude")), parameter0))
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, double>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_MaxLatitude")), parameter0))
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, bool>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_GeomagneticFrame")), parameter0))
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, double>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_HeightOfSingleLayer")), parameter0))
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, int>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_Degree")), parameter0))
		.Include(Expression.Lambda<Func<IGNSSGlobalRegionalIonoModel, int>>(Expression.Property(parameter0, typeof(IGNSSGlobalRegionalIonoModel).GetMethod("get_Order")), parameter0))
		.Compile();
        }

	public override IDictionary<string, IPropertyMetadata> Properties
	{
		get 
		{
			return properties.Value;
		}
	}

        public override Type DomType
        {
            get
            {
                return typeof(GNSSGlobalRegionalIonoModel);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IGNSSGlobalRegionalIonoModel);
            }
        }
	#region static members

	private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var pd = new Dictionary<string, IPropertyMetadata>();
            pd["MappingFunction"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, MappingFunction>("MappingFunction", null, CheckedConstraints<MappingFunction>.Empty, EnforcedConstraints<MappingFunction>.Empty, false);
            pd["ValidArea"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, ValidAreaKind>("ValidArea", null, CheckedConstraints<ValidAreaKind>.Empty, EnforcedConstraints<ValidAreaKind>.Empty, false);
            pd["Epoch"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, Alrinor.Sprout.Math.Units.GPSTime>("Epoch", new Alrinor.Sprout.Model.Measures.GPSTime(), CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, false);
            pd["Validity"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, TimeSpan>("Validity", new Alrinor.Sprout.Model.Measures.TimeSpan(Alrinor.Sprout.Model.Measures.TimeSpanFormat.sec), CheckedConstraints<TimeSpan>.Empty, EnforcedConstraints<TimeSpan>.Empty, false);
            pd["Coefficients"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, System.Collections.Generic.List<GNSSIonoCoefficient>>("Coefficients", null, CheckedConstraints<System.Collections.Generic.List<GNSSIonoCoefficient>>.Empty, EnforcedConstraints<System.Collections.Generic.List<GNSSIonoCoefficient>>.Empty, false);
            pd["LatitudeGeomagneticPole"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, double>("LatitudeGeomagneticPole", new Alrinor.Sprout.Model.Measures.Latitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false);
            pd["LongitudeGeomagneticPole"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, double>("LongitudeGeomagneticPole", new Alrinor.Sprout.Model.Measures.Longitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false);
            pd["MinLatitude"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, double>("MinLatitude", new Alrinor.Sprout.Model.Measures.Latitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false);
            pd["MaxLatitude"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, double>("MaxLatitude", new Alrinor.Sprout.Model.Measures.Latitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false);
            pd["GeomagneticFrame"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, bool>("GeomagneticFrame", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
            pd["HeightOfSingleLayer"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, double>("HeightOfSingleLayer", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false);
            pd["Degree"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, int>("Degree", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false);
            pd["Order"] = new PropertyMetadata<IGNSSGlobalRegionalIonoModel, int>("Order", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false);
            return pd;
        }


        /// <summary>
        /// The static equality comparer
        /// </summary>
        private static EqualsBuilder<IGNSSGlobalRegionalIonoModel> EqualsBuilder;

        /// <summary>
        /// Tests that two IGNSSGlobalRegionalIonoModel-s are equal. Use this method instead of ReferenceEquals().
        /// </summary>
        /// <param name="a">an IGNSSGlobalRegionalIonoModel</param>
        /// <param name="b">an IGNSSGlobalRegionalIonoModel</param>
        /// <returns>true, if a is equal to b with respect to all declared properties</returns>
        public static bool AreEqual(IGNSSGlobalRegionalIonoModel a, IGNSSGlobalRegionalIonoModel b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Tests that two System.Object-s are equal. Use this method instead of ReferenceEquals().
        /// </summary>
        /// <param name="a">an System.Object</param>
        /// <param name="b">an System.Object</param>
        /// <returns>true, if a is equal to b with respect to all declared properties</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return GNSSGlobalRegionalIonoModelMetadata.AreEqual(a as IGNSSGlobalRegionalIonoModel, b as IGNSSGlobalRegionalIonoModel);
        }

        #endregion


    }
}
